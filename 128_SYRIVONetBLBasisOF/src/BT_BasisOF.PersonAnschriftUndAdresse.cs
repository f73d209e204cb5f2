/*
 * Builds the entry-field tree for the name and address of a natural person or a legal entity. Each
 * public overload adds its name or employer fields under the parent info only when the partner is
 * non-null, then calls the private address builder, which returns at once for null. The address
 * builder puts street and house number under a StrasseHausnummer group. When istkrank holds, it
 * fills a non-policyholder's empty street, house number, PLZ and Ort from the policyholder. It
 * then either hands country, PLZ and Ort to LandPlzOrtEfisHinzufuegen or builds a LandPlzOrt group
 * itself. In the Kundenrechner case, address fields of partners other than the VersicherungsNehmer
 * are added but marked invisible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.BasisOF
{
    public partial class BT_BasisOF: BT_Basis,IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Erzeugt ein Erfassungsfeld vom Typ Anschrift
        /// </summary>
        /// <param name="_person">BT_Person</param>
        /// <param name="_elternInfo">Betreffende Person Erfassungsfeldinformation</param>
        /// <param name="_pflichtfeld">Gibt an, ob das Erfassungsfeld einen Pflicht ist</param>
        /// <param name="_pruefen">Gibt den Status an, ob eine Pruefung der Adresse erfolgen soll</param>
        public void AddPersonAnschriftErfassungsfeldInfo(BT_Person _person, BT_ErfassungsfeldInfo _elternInfo, BT_ErfassungsfeldInfo _anredeTitel, bool _pflichtfeld, bool _hauptwohnsitz, bool _pruefen)
        {
            // Without a person no name or birth date fields are built; the address call at the end
            // still runs but returns at once for null.
            if (_person != null)
            {
                // The title field carries a ColSpan of 3 and is the only name field that is never
                // mandatory.
                var titel = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "Titel",
                    AnzeigeText = "Titel",
                    Uid = "kundeTitel",
                    Max = GetMaxFeldlaenge("Titel", typeof(BT_Person)),
                    DatenPaare = new List<BT_AuswahlEintrag<string>>() { new BT_AuswahlEintrag<string>("ColSpan", "3") }
                };
                DatenpaareFuerFeldlaenge3Hinzufuegen(titel);
                // The title goes under _anredeTitel when one is given, so it can sit in a
                // different group from first and last name; otherwise it joins _elternInfo.
                titel.AddTo(_anredeTitel ?? _elternInfo, _person, GetWertPersonObj);

                // First and last name follow _pflichtfeld, and the last name's maximum length is
                // read from the BT_Person property "Name", not "Nachname".
                var vorname = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "Vorname",
                    AnzeigeText = "Vorname",
                    Uid = "kundeVorname",
                    PflichtFeld = _pflichtfeld,
                    Max = GetMaxFeldlaenge("Vorname", typeof(BT_Person))
                };
                DatenpaareFuerFeldlaenge5Hinzufuegen(vorname);
                vorname.AddTo(_elternInfo, _person, GetWertPersonObj);

                var nachname = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "Nachname",
                    AnzeigeText = "Nachname",
                    Uid = "kundeNachname",
                    PflichtFeld = _pflichtfeld,
                    Max = GetMaxFeldlaenge("Name", typeof(BT_Person))
                };
                DatenpaareFuerFeldlaenge5Hinzufuegen(nachname);
                nachname.AddTo(_elternInfo, _person, GetWertPersonObj);

                // The birth name field is added only if at least one Leben product answers
                // IstBestattungsvorsorge; it reuses the "Name" length limit.
                if(TAA.GetLebenProdukte().Any(lp => lp.IstBestattungsvorsorge()))
                {
                    var geburtsname = new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "Geburtsname",
                        AnzeigeText = "Geburtsname",
                        Uid = "kundeGeburtsname",
                        Max = GetMaxFeldlaenge("Name", typeof(BT_Person))
                    };
                    DatenpaareFuerFeldlaenge5Hinzufuegen(geburtsname);
                    geburtsname.AddTo(_elternInfo, _person, GetWertPersonObj);
                }
                // naep is the first elementary Leben product flagged as main insurance, or null;
                // it is used only to choose the age error text below.
                var naep = TAA.GetLebenElementarProdukte().FirstOrDefault(ep => ep.IstHauptversicherung == true);
                
                // The birth date field, its read-only table and the change toggle exist only in
                // the Kundenrechner case.
                if (Antrag.IstKundenrechner())
                {
                    var geburtsdatum = new BT_ErfassungsfeldInfo<DateTime?>
                    {
                        Schluessel = "Geburtsdatum",
                        PflichtFeld = true,
                        AnzeigeText = "Geburtsdatum"
                    };

                    // For the policyholder, Max is the latest allowed birth date, today minus 18
                    // years: someone born on today's day and month eighteen years ago passes,
                    // someone born a day later fails with MaxFehlerText.
                    if (TAA.IstVersicherungsnehmer(_person))
                    {
                        geburtsdatum.Max = DateTime.Today.Date.AddYears(-18);
                        // The wording says Antragsteller instead of Versicherungsnehmer when the
                        // main elementary product is a Leistungsdepot; with no main product the
                        // Versicherungsnehmer text is used.
                        if (naep != null && naep.IstLeistungsdepot())
                        {
                            geburtsdatum.MaxFehlerText = "Der Antragsteller muss volljährig sein.";
                        }
                        else
                        {
                            geburtsdatum.MaxFehlerText = "Der Versicherungsnehmer muss volljährig sein.";
                        }
                    }
                    if (TechnischeDaten.HatEintragMitSchluessel(_person.PartnerID + "Geburtsdatum") && !Antrag.IstBrilleVersicherung() && !Antrag.IstKundenrechner())
                    {
                        geburtsdatum.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    }

                    // A known birth date is shown read-only as a one-row table using the short
                    // date format of the current culture; only a missing date produces the
                    // editable field.
                    if (_person.Geburtsdatum_DateTime.HasValue && Antrag.IstKundenrechner())
                    {
                        var geburtsdatumTabelle = ErzeugeTabelle("GebDat", "GebDat", "");
                        geburtsdatumTabelle.KindInfos.Add(
                            ErzeugeTabellenzeile(0, "Geburtsdatum", _person.Geburtsdatum_DateTime.Value.ToShortDateString()));

                        _elternInfo.Add(geburtsdatumTabelle);
                    }
                    else
                    {
                        geburtsdatum.AddTo(_elternInfo, _person, GetWertPersonObj);
                    }

                    // Adds a button row holding a toggle labelled as a link that changes the birth
                    // date; it carries RufeTab=Angebot, starts as false and is set back to
                    // optional after being created through the mandatory-field factory.
                    if (Antrag.IstKundenrechner())
                    {
                        var buttonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
                        buttonZeile.Typ = BT_Typ.ButtonZeile;

                        var toggle = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("EingabenAendern", "Geburtsdatum ändern");
                        toggle.AddDatenPaar("RufeTab", "Angebot");
                        toggle.AddDatenPaar("ButtonAlsLink", "true");
                        toggle.PflichtFeld = false;
                        toggle.Typ = BT_Typ.Toggle;
                        toggle.Kennzeichen = BT_Kennzeichen.AlsSchalter;
                        toggle.Wert = false;

                        buttonZeile.Add(toggle);
                        buttonZeile.AddTo(_elternInfo);
                    }
                }
            }
            // The address fields are appended after the name fields when a person was given.
            AddPersonAdresseErfassungsfeldInfo(_person, _elternInfo, _pflichtfeld, _hauptwohnsitz, _pruefen);
        }
       
        /// <summary>
        /// Erzeugt ein Erfassungsfeld vom Typ Anschrift
        /// </summary>
        /// <param name="_jp">BT_JuristischePerson</param>
        /// <param name="_elternInfo">Betreffende Person Erfassungsfeldinformation</param>
        /// <param name="_pflichtfeld">Gibt an, ob das Erfassungsfeld einen Pflicht ist</param>
        /// <param name="_pruefen">Gibt den Status an, ob eine Pruefung der Adresse erfolgen soll</param>
        public void AddPersonAnschriftErfassungsfeldInfo(BT_JuristischePerson _jp, BT_ErfassungsfeldInfo _elternInfo, bool _pflichtfeld, bool _hauptwohnsitz, bool _pruefen)
        {
            // Without a legal entity no employer fields are built, and the address call below
            // returns at once for null.
            if (_jp != null)
            {
                // The company name field allows the sum of the three BT_JuristischePerson limits,
                // e.g. 30 + 27 + 27 gives "84"; int.Parse throws a FormatException if any limit is
                // not numeric.
                new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "ArbeitgeberName",
                    AnzeigeText = "Firmenname",
                    PflichtFeld = _pflichtfeld,
                    Max = (int.Parse(GetMaxFeldlaenge("Name", typeof(BT_JuristischePerson))) +
                        int.Parse(GetMaxFeldlaenge("Namenszusatz1", typeof(BT_JuristischePerson))) +
                        int.Parse(GetMaxFeldlaenge("Namenszusatz2", typeof(BT_JuristischePerson)))).ToString()
                }.AddTo(_elternInfo, _jp, GetWertPersonObj);

                // The contact person field is bound to the company object but read through
                // GetWertAnsprechpartnerObj, with the BT_Person name length as limit.
                new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "ArbeitgeberAnsprechpartner",
                    AnzeigeText = "Ansprechpartner",
                    Max = GetMaxFeldlaenge("Name", typeof(BT_Person))
                }.AddTo(_elternInfo, _jp, GetWertAnsprechpartnerObj);

                var funktion = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "FunktionDesAnsprechpartners",
                    AnzeigeText = "Funktion",
                    Max = GetMaxFeldlaenge("Funktion", typeof(BT_Person))
                };
                // The function field is bound to the company's first contact person, or to null
                // when GetAnsprechpartner returns null or an empty list.
                BT_Person ansprechpartner = null;
                if (TAA.GetAnsprechpartner(_jp.PartnerID) != null)
                {
                    ansprechpartner = TAA.GetAnsprechpartner(_jp.PartnerID).FirstOrDefault();
                }
                funktion.AddTo(_elternInfo, ansprechpartner, GetWertPersonObj);
            }
            // The address fields are appended after the employer fields when a company was given.
            AddPersonAdresseErfassungsfeldInfo(_jp, _elternInfo, _pflichtfeld, _hauptwohnsitz, _pruefen);
        }
        /// <summary>
        /// Shared by both public overloads, so it takes any BT_Partner and works on its first
        /// address.
        /// </summary>
        private void AddPersonAdresseErfassungsfeldInfo(BT_Partner _partner, BT_ErfassungsfeldInfo _elternInfo, bool _pflichtfeld, bool _hauptwohnsitz, bool _pruefen)
        {
            if (_partner == null) return;
            bool istMitversicherteAdresse = false;
            // In the Kundenrechner case every partner other than the VersicherungsNehmer counts as
            // co-insured; their address fields are still built so values exist, but each one gets
            // the Unsichtbar flag.
            if(TAA.IstKundenrechner() && _partner.PartnerID != VersicherungsNehmer.PartnerID)
            {
                istMitversicherteAdresse = true;
            }
            // anschrift is null when the partner has no address yet; the fallbacks below treat
            // that like empty street and house number.
            var anschrift = _partner.Anschrift.FirstOrDefault();

            // Group field whose own Wert is its key; street and house number are attached as its
            // children instead of directly to _elternInfo.
            var strasseHausnummer_EF = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "StrasseHausnummer",
                AnzeigeText = "Straße Hausnummer",
                Typ = BT_Typ.StrasseHausnummer,
                PflichtFeld = true,
                Wert = "StrasseHausnummer"
            };
            DatenpaareFuerFeldlaenge2Hinzufuegen(strasseHausnummer_EF);
            if (istMitversicherteAdresse)
            {
                strasseHausnummer_EF.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            strasseHausnummer_EF.AddTo(_elternInfo);

            // Street follows _pflichtfeld, while the group above is always mandatory.
            var kundeStrasse_EF = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Strasse",
                AnzeigeText = "Straße",
                Uid = "kundeStrasse",
                PflichtFeld = _pflichtfeld,
                Max = GetMaxFeldlaenge("Strasse", typeof(BT_Partneranschrift))
            };
            DatenpaareFuerFeldlaenge5Hinzufuegen(kundeStrasse_EF);

            // Stays empty unless the policyholder fallback below applies, so by default the street
            // field gets an empty default.
            string strassekrankVersicherungsnehmer = "";

            // The fallback needs istkrank, a partner that is not the policyholder (a legal entity
            // casts to null here), an empty own street and no Brille insurance; it takes the first
            // policyholder address with a non-empty street.
            if (istkrank && !TAA.IstVersicherungsnehmer(_partner as BT_Person)
                && (anschrift == null || string.IsNullOrEmpty(anschrift.Strasse))
                && !TAA.IstBrilleVersicherung())
            {
                var bt_Person = TAA.GetVersicherungsnehmerAlsPerson();
                if (bt_Person != null && bt_Person.Anschrift.Any(ans => !string.IsNullOrEmpty(ans.Strasse)))
                {
                    strassekrankVersicherungsnehmer = bt_Person.Anschrift
                        .FirstOrDefault(ans => !string.IsNullOrEmpty(ans.Strasse)).Strasse;
                }
            }

            if (istMitversicherteAdresse)
            {
                kundeStrasse_EF.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            // Wert aus Hashtable wird gesetzt und nicht angezeigt
            kundeStrasse_EF.AddTo(strasseHausnummer_EF, _partner, GetWertPersonObj, strassekrankVersicherungsnehmer, SetWertPersonObj, _anzeigen: false);

            var kundeHaus_Input = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Hausnummer",
                AnzeigeText = "Hausnummer",
                Uid = "kundeHausnummer",
                Max = GetMaxFeldlaenge("Hausnummer", typeof(BT_Partneranschrift)),
                PflichtFeld = _pflichtfeld
            };
            DatenpaareFuerFeldlaenge2Hinzufuegen(kundeHaus_Input);

            // For Brille insurance or the Kundenrechner the house number is mandatory even when
            // _pflichtfeld is false.
            if (TAA.IstBrilleVersicherung() || TAA.IstKundenrechner())
            {
                kundeHaus_Input.PflichtFeld = true;
            }

            if (istMitversicherteAdresse)
            {
                kundeHaus_Input.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            // Same fallback as for the street, but it looks for the first policyholder address
            // with a non-empty house number, which may be a different address.
            string hausnummerkrankVersicherungsnehmer = "";

            if (istkrank && !TAA.IstVersicherungsnehmer(_partner as BT_Person)
                && (anschrift == null || string.IsNullOrEmpty(anschrift.Hausnummer))
                && !TAA.IstBrilleVersicherung())
            {
                var bt_Person = TAA.GetVersicherungsnehmerAlsPerson();
                if (bt_Person != null && bt_Person.Anschrift.Any(ans => !string.IsNullOrEmpty(ans.Hausnummer)))
                {
                    hausnummerkrankVersicherungsnehmer = bt_Person.Anschrift
                        .FirstOrDefault(ans => !string.IsNullOrEmpty(ans.Hausnummer)).Hausnummer;
                }
            }

            // Wert aus Hashtable wird gesetzt und nicht angezeigt
            kundeHaus_Input.AddTo(strasseHausnummer_EF, _partner, GetWertPersonObj, hausnummerkrankVersicherungsnehmer, SetWertPersonObj, _anzeigen: false);

            //PLZ und Ort wird von Kunde 1 übernommen
            if (istkrank && !TAA.IstVersicherungsnehmer(_partner as BT_Person) && !TAA.IstBrilleVersicherung())
            {
                {
                    // This changes the partner's data before the PLZ and Ort fields are built, so
                    // those fields show the taken-over values.
                    var bt_Person = TAA.GetVersicherungsnehmerAlsPerson();
                    var anschrift_VN = bt_Person?.Anschrift.FirstOrDefault();
                    // A partner without any address is given the policyholder's Anschrift as a
                    // whole; otherwise only empty PLZ and Ort are filled from the policyholder's
                    // first address, leaving non-empty values untouched.
                    if (anschrift == null)
                    {
                        if (bt_Person != null) { _partner.Anschrift = bt_Person.Anschrift; }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(anschrift.Postleitzahl) && anschrift_VN != null) { anschrift.Postleitzahl = anschrift_VN.Postleitzahl; }
                        if (string.IsNullOrEmpty(anschrift.Ort) && anschrift_VN != null) { anschrift.Ort = anschrift_VN.Ort; }
                    }
                }
            }
            #region if keine Fernversicherung
            // istkrank or the absence of both technical data keys for this partner, e.g.
            // "P1Laenderkuerzel" and "P1LaenderkuerzelPruefung" for PartnerID "P1", selects the
            // shared country/PLZ/Ort builder; otherwise a LandPlzOrt group is built here.
            if (istkrank || (!TechnischeDaten.HatEintragMitSchluessel(_partner.PartnerID + "Laenderkuerzel") && !TechnischeDaten.HatEintragMitSchluessel(_partner.PartnerID + "LaenderkuerzelPruefung")))
            {
                // Passes whether the partner is a legal entity while istbav holds, whether any
                // Leben product is a Direktversicherung and whether any Kranken product is an
                // Auslandsreise.
                LandPlzOrtEfisHinzufuegen(_partner, _elternInfo, _pflichtfeld, _hauptwohnsitz, _partner is BT_JuristischePerson && istbav, TAA.GetLebenProdukte().Any(lp => lp.IstDirektversicherung()),
                    TAA.GetKrankenProdukte().Any(kp => kp.IstAuslandsreise()), pruefen: _pruefen);
                if (istMitversicherteAdresse)
                {
                    // Relies on the helper having appended its group as the last child of
                    // _elternInfo; that group and its direct children are hidden, deeper levels
                    // are not touched.
                    var neu = _elternInfo.KindInfos.Last();
                    neu.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    foreach (var bt_ErfassungsfeldInfo in neu.KindInfos)
                    {
                        bt_ErfassungsfeldInfo.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    }
                }
            }
            #endregion
            #region if Fernversicherung
            else
            {
                string lebenPlzOrt;
                // Only the label changes with _hauptwohnsitz; key and type of the group stay the
                // same.
                if (_hauptwohnsitz)
                {
                    lebenPlzOrt = "PLZ Ort (Hauptwohnsitz)";
                }
                else
                {
                    lebenPlzOrt = "PLZ Ort";
                }
                var landPlzOrt_EF = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "LandPlzOrt",
                    AnzeigeText = lebenPlzOrt,
                    Typ = BT_Typ.LandPlzOrt,
                    PflichtFeld = _pflichtfeld,
                    Wert = "LandPlzOrt"
                };
                landPlzOrt_EF.AddTo(_elternInfo);
                var kundePLZ_EF = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "PLZ",
                    AnzeigeText = "PLZ",
                    PflichtFeld = _pflichtfeld,
                    Uid = "kundePLZ",
                    Max = GetMaxFeldlaenge("Postleitzahl", typeof(BT_Partneranschrift))
                };
                // With _pruefen, a German address whose PLZ is set but not five characters long,
                // e.g. "1234", gets a hint message; a null PLZ, a missing address or a missing
                // country gives no hint.
                if (_pruefen)
                {
                    var ans = _partner.Anschrift.FirstOrDefault();
                    if (ans != null)
                    {
                        if (ans.Land != null)
                        {
                            if (ans.Land == BT_ST_Laenderkennzeichen.Deutschland_D && ans.Postleitzahl != null &&
                                ans.Postleitzahl.Count() != 5)
                            {
                                kundePLZ_EF.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                    BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Regelverweis, "Bitte prüfen Sie Postleitzahl."));
                            }
                        }
                    }
                }
                // PLZ and Ort become children of the LandPlzOrt group, mirroring the street group
                // above.
                kundePLZ_EF.AddTo(landPlzOrt_EF, _partner, GetWertPersonObj);

                var kundeOrt_EF = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "Ort",
                    AnzeigeText = "Ort",
                    Uid = "kundeOrt",
                    PflichtFeld = _pflichtfeld,
                    Max = GetMaxFeldlaenge("Ort", typeof(BT_Partneranschrift))
                };
                // With _pruefen, a place name containing any digit, e.g. "Berlin 1", gets a hint;
                // a null Ort or no address skips the check.
                if (_pruefen && anschrift != null && anschrift.Ort != null)
                {
                    if (anschrift.Ort.Any(o => Char.IsDigit(o)))
                    {
                        kundeOrt_EF.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Regelverweis, "Bitte geben Sie keine Ziffern ein."));
                    }
                }
                kundeOrt_EF.AddTo(landPlzOrt_EF, _partner, GetWertPersonObj);
            }
            #endregion
        }
    }
}
