/*
 * Builds the entry fields for a partner's tax residency questions and salutation, attaching child
 * fields and conditions to a parent BT_ErfassungsfeldInfo. The tax part adds one yes/no question
 * about Germany. For the policyholder or the beneficial owner, it also adds numbered blocks for
 * foreign country, tax number and a "further country" question. Fields are linked only through
 * their string keys with the block number appended, so a key built in one method must exactly
 * match the key referenced in a condition elsewhere. The salutation part picks the field layout
 * from the partner type, technical-data entries and calculator mode, then hands off to overloads
 * of AddPersonAnschriftErfassungsfeldInfo.
 */
namespace SYRIVO.Net.BL.BasisOF
{
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Zendelio.Partner;
    using SYRIVO.Net.DM.Schnittstelle;

    public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Fügt Steuer Felder zum ErfassungsfeldInfo hinzu.
        /// </summary>
        /// <param name="_partner">Partner für den die Felder hinzugefügt werden sollen. Muss Teil des technischen Datensatzes sein.</param>
        /// <param name="_elternInfo">Das Elternteil.</param>
        public void AddSteuerpflichtErfassungsfeldInfo(BT_Partner _partner, BT_ErfassungsfeldInfo _elternInfo)
        {
            // IstVersicherungsnehmer picks the wording, so every partner who is not the
            // policyholder is addressed as the beneficial owner.
            string text = "Sind Sie, der " + (this.TAA.IstVersicherungsnehmer(_partner) ? "Antragsteller" : "wirtschaftlich Berechtigte") + ", ausschließlich in Deutschland steueransässig und/oder steuerpflichtig?";
            BT_ErfassungsfeldInfo<bool?> steuer = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("SteuerpflichtInDeutschland", text);
            steuer.Uid = "steueransaessigkeitBesInDeutschland";
            // This question gets both a getter and a setter, while the block fields below are
            // registered with the getter only.
            steuer.AddTo(_elternInfo, _partner, GetWertPersonObj, SetWertPersonObj);
            // countTemp serves as the block number and also, after the branches, as one past the
            // last block built; the hide list at the end depends on that.
            int countTemp = 1;
            // Because && binds tighter than ||, this reads: policyholder, or (a beneficial owner
            // exists and has this PartnerID). Any other partner gets only the Germany question,
            // countTemp stays 1 and the hide list stays empty.
            if (this.TAA.IstVersicherungsnehmer(_partner) || this.TAA.GetWirtschaftlichBerechtigten() != null && _partner.PartnerID == this.TAA.GetWirtschaftlichBerechtigten().PartnerID)
            {
                // With no tax data, or at most one stored foreign entry, a single empty block is
                // enough.
                if (_partner.Besteuerung == null || _partner.Besteuerung.SteuerdatenImAusland.Count <= 1)
                {
                    // The post-increment passes 1 and leaves countTemp at 2, so the hide loop
                    // below covers block 1.
                    this.AddSteuerdatenErfassungsfeldInfo(_partner, _elternInfo, countTemp++);
                }
                else
                {
                    // Country keys of earlier entries accumulate here so that each block's country
                    // list leaves out countries already given above it.
                    List<string> erfasstelaender = new List<string>();
                    for (countTemp = 1; countTemp <= _partner.Besteuerung.SteuerdatenImAusland.Count; countTemp++)
                    {
                        // Index countTemp - 2 is the previous stored entry. With three entries,
                        // block 2 excludes the country of entry 0 and block 3 excludes those of
                        // entries 0 and 1. A null entry or one without Land adds nothing.
                        if (countTemp > 1 && _partner.Besteuerung.SteuerdatenImAusland[countTemp - 2] != null)
                        {
                            if (_partner.Besteuerung.SteuerdatenImAusland[countTemp - 2].Land.HasValue)
                            {
                                erfasstelaender.Add(_partner.Besteuerung.SteuerdatenImAusland[countTemp - 2].Land.Value.ToString());
                            }
                        }

                        // The loop ends with countTemp at Count + 1, one block per stored entry.
                        this.AddSteuerdatenErfassungsfeldInfo(_partner, _elternInfo, countTemp, erfasstelaender);
                    }
                }
            }

            // Collects every key of every block built above, so the Germany answer can act on all
            // of them with one condition.
            var unsichtbareFelder = new List<string>();
            for (int i = 1; i < countTemp; i++)
            {
                unsichtbareFelder.Add("StaatderSteueransaessigkeit" + i);
                unsichtbareFelder.Add("SteuernummerImAusland" + i);
                // The "further country" key is listed only for blocks 1 to 3. With four stored
                // entries, i runs 1..4 and the list holds 4 + 4 + 3 = 11 names.
                if (i <= 3)
                {
                    unsichtbareFelder.Add("WeitererStaatderSteueransaessigkeit" + i);
                }
            }

            // The condition fires when SteuerpflichtInDeutschland equals true and targets every
            // collected block key.
            var bedingungWelmera1 = BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("SteuerpflichtInDeutschland", BT_Vergleich.Gleich, true, unsichtbareFelder.ToArray());
            _elternInfo.AddBedingung(bedingungWelmera1);
        }

        /// <summary>
        /// Fügt weitere Steuer Felder zum ErfassungsfeldInfo hinzu.
        /// </summary>
        /// <param name="_partner">Partner für den die Felder hinzugefügt werden sollen. Muss Teil des technischen Datensatzes sein.</param>
        /// <param name="_elternInfo">Das Elternteil.</param>
        /// <param name="_countnumber">Der Zähler für die hinzuzufügenden Einträge als nachgestellte Zahl.</param>
        /// <param name="_erfasstelaender">Die bereits erfassten Länder.</param>
        private void AddSteuerdatenErfassungsfeldInfo(BT_Partner _partner, BT_ErfassungsfeldInfo _elternInfo, int _countnumber, List<string> _erfasstelaender = null)
        {
            // The flag is false only when tax data exists and SteuerpflichtNurInD is exactly
            // false. A null value counts like true, so the fields are flagged mandatory.
            var pflichtfeld =
                _partner.Besteuerung == null || _partner.Besteuerung.SteuerpflichtNurInD != false ? true : false;
            var staat = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht(
                "StaatderSteueransaessigkeit" + _countnumber,
                "In welchem Staat außerhalb von Deutschland besteht die Steuerpflicht/Steueransässigkeit?",
                BT_LandInfo.GetLaenderKuerzelUndNamen());
            // Germany is matched by comparing string forms, Schluessel.ToString() against the enum
            // name, so list keys must stringify the same way as BT_ST_Laenderkennzeichen values.
            staat.AuswahlListe.RemoveAll(a => a.Schluessel.ToString() == BT_ST_Laenderkennzeichen.Deutschland_D.ToString());

            if (_erfasstelaender != null)
            {
                // The caller passes the same list object to every block, but RemoveAll reads it
                // only at this moment, so countries added later do not affect blocks already
                // built.
                staat.AuswahlListe.RemoveAll(a => _erfasstelaender.Contains(a.Schluessel.ToString()));
            }

            staat.AddTo(_elternInfo, _partner, GetWertPersonObj);

            var steuernummer = BT_ErfassungsfeldFabrik.InfoStringPflicht(
                "SteuernummerImAusland" + _countnumber,
                "Wie ist Ihre dortige Steuernummer?");
            // The length limit comes from the Steuernummer property of the foreign tax data type,
            // not from any partner type.
            steuernummer.Max = BT_Basis.GetMaxFeldlaenge("Steuernummer", typeof(SYRIVO.Net.DM.Zendelio.Partner.BT_SteuerdatenImAusland));
            steuernummer.AddTo(_elternInfo, _partner, GetWertPersonObj);

            BT_ErfassungsfeldInfo<bool?> weiterestaat = null;

            weiterestaat = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("WeitererStaatderSteueransaessigkeit" + _countnumber, "Sind Sie in weiteren Staaten steueransässig und/oder steuerpflichtig?");

            // Block 3 is the last one tied to the chained conditions and the hint, so it is the
            // only block whose further-country question has UpdateNoetig set to false.
            weiterestaat.UpdateNoetig = !(_countnumber == 3);
            weiterestaat.AddTo(_elternInfo, _partner, GetWertPersonObj);
            if (_countnumber != 3)
            {
                // Every block except 3 gets a DelUpdateNoetig condition on its own question, which
                // applies when that question's value equals false.
                _elternInfo.AddBedingung(
            BT_BedingungFabrik.DelUpdateNoetig(weiterestaat.Schluessel, BT_Vergleich.Gleich, false, weiterestaat.Schluessel));
            }

            if (pflichtfeld)
            {
                staat.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                steuernummer.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);

                // Only the questions of blocks 1 and 2 get the mandatory flag here. weiterestaat
                // was assigned just above, so the null test always passes.
                if (_countnumber < 3 && weiterestaat != null)
                {
                    weiterestaat.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                }
            }

            // Block 1 has no condition of its own beyond the Germany condition. Block 2's three
            // keys are targeted whenever WeitererStaatderSteueransaessigkeit1 is not true.
            if (_countnumber == 2)
            {
                var bedingungWelmera1 = BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("WeitererStaatderSteueransaessigkeit1", BT_Vergleich.Ungleich, true, "StaatderSteueransaessigkeit2", "SteuernummerImAusland2", "WeitererStaatderSteueransaessigkeit2");

                _elternInfo.AddBedingung(bedingungWelmera1);
            }

            if (_countnumber == 3)
            {
                // The hint is a plain info with only key and text. It is added with Add rather
                // than AddTo, so it is not bound to a partner getter. Index 2 below is the third
                // stored entry.
                var hinweis = new BT_ErfassungsfeldInfo()
                                  {
                                      Schluessel = "HinweisWeitererStaatderSteueransaessigkeit",
                                      AnzeigeText =
                                          "Sind Sie in weiteren Staaten steueransässig bzw. steuerpflichtig, teilen Sie uns bitte den jeweiligen Staat und Ihre jeweilige dortige Steuernummer mit. Nutzen Sie hierfür bitte die \"Sonstigen Vereinbarungen\" oder das Formular L300_003."
                                  };
                // The hint is mandatory unless a third stored entry reports a further country.
                // With fewer than three stored entries it is always mandatory.
                if (_partner.Besteuerung != null && _partner.Besteuerung.SteuerdatenImAusland.Count > 2)
                {
                    if (_partner.Besteuerung.SteuerdatenImAusland[2].WeiteresLandVorhanden != true)
                    {
                        hinweis.Kennzeichen = BT_Kennzeichen.Pflichtfeld;
                    }
                }
                else
                {
                    hinweis.Kennzeichen = BT_Kennzeichen.Pflichtfeld;
                }

                _elternInfo.Add(hinweis);

                // Block 3's keys are targeted when the block-2 answer is not true.
                var bedingungWelmera1 =
                    BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert(
                        "WeitererStaatderSteueransaessigkeit2",
                        BT_Vergleich.Ungleich,
                        true,
                        "StaatderSteueransaessigkeit3",
                        "SteuernummerImAusland3",
                        "WeitererStaatderSteueransaessigkeit3");
                // The Oder link also triggers the condition when the block-1 answer is not true,
                // so block 3 needs both earlier answers to be true to escape it.
                bedingungWelmera1.AddBedingungen(
                    BT_Verknuepfung.Oder,
                    new BT_EfiBedingung(
                        "WeitererStaatderSteueransaessigkeit1",
                        BT_Zugriff.Wert,
                        BT_Vergleich.Ungleich,
                        true));
                _elternInfo.AddBedingung(bedingungWelmera1);

                // Four Oder-linked tests guard the hint. The condition triggers unless all three
                // further-country answers are true and the Germany answer is false.
                var bedingungWelmera2 =
                    BT_BedingungFabrik.AddUnsichtbar(
                        "WeitererStaatderSteueransaessigkeit3",
                        BT_Vergleich.Ungleich,
                        true,
                        "HinweisWeitererStaatderSteueransaessigkeit");
                bedingungWelmera2.AddBedingungen(
                    BT_Verknuepfung.Oder,
                    new BT_EfiBedingung(
                        "WeitererStaatderSteueransaessigkeit1",
                        BT_Zugriff.Wert,
                        BT_Vergleich.Ungleich,
                        true));
                bedingungWelmera2.AddBedingungen(
                    BT_Verknuepfung.Oder,
                    new BT_EfiBedingung(
                        "WeitererStaatderSteueransaessigkeit2",
                        BT_Zugriff.Wert,
                        BT_Vergleich.Ungleich,
                        true));
                // This test reads SteuerpflichtInDeutschland with Ungleich false, so a null
                // Germany answer also triggers the condition on the hint.
                bedingungWelmera2.AddBedingungen(
                    BT_Verknuepfung.Oder,
                    new BT_EfiBedingung(
                        "SteuerpflichtInDeutschland",
                        BT_Zugriff.Wert,
                        BT_Vergleich.Ungleich,
                        false));
                _elternInfo.AddBedingung(bedingungWelmera2);
            }
        }

        /// <summary>
        /// Fügt die Felder für die Anschrift einer ElementarenAnschrift zum ErfassungsfeldInfo hinzu.
        /// </summary>
        /// <param name="_partner">Partner für den die Felder hinzugefügt werden sollen. Muss Teil des technischen Datensatzes sein.</param>
        /// <param name="_elternInfo">Das Elternteil.</param>
        /// <param name="_pflichtfeld">Gibt an, ob die Felder Pflichtfelder sind.</param>
        /// <param name="_hauptwohnsitz">Gibt der einheitliche Hauptwohnsitz gilt.</param>
        /// <param name="_pruefen">Gibt an, ob die Felder manuell geprüft werden müssen.</param>
        public void AddPartnerAnschriftErfassungsfeldInfo(BT_Partner _partner, BT_ErfassungsfeldInfo _elternInfo, bool _pflichtfeld, bool _hauptwohnsitz, bool _istKundendatenModul = false, bool _pruefen = false)
        {
            // s stays empty when no branch sets it, for example for a person whose Geschlecht is
            // null or neither male nor female.
            string s = "";
            BT_Person person = _partner as BT_Person;
            BT_JuristischePerson jP = _partner as BT_JuristischePerson;

            // PartnerID is recorded only when both the partner and its ID are non-null.
            if (_partner != null && _partner.PartnerID != null)
            {
                _elternInfo.DatenPaare.Add(new BT_AuswahlEintrag<string>("PartnerID", _partner.PartnerID));
            }

            // The salutation container is built for any partner that is not a legal entity,
            // including one that is not a BT_Person. It requires istkrank or the absence of both
            // technical-data keys, which are PartnerID concatenated with "Geschlecht" and
            // "GeschlechtPruefung".
            if (jP == null && _partner != null && (this.istkrank || (!this.TechnischeDaten.HatEintragMitSchluessel(_partner.PartnerID + "Geschlecht") && !this.TechnischeDaten.HatEintragMitSchluessel(_partner.PartnerID + "GeschlechtPruefung"))))
            {
                // Anrede is added beneath this container, not directly under the parent. The
                // lookup by "AnredeTitel" further down relies on that.
                var anrede = new BT_ErfassungsfeldInfo<string>() { Schluessel = "AnredeTitel", AnzeigeText = "Anrede Titel", Typ = BT_Typ.StringKomboUmschaltbar, Wert = "AnredeTitel" };
                anrede.AddTo(_elternInfo);

                var anrede2 = new BT_ErfassungsfeldInfo<string>();
                anrede2.Schluessel = "Anrede";
                anrede2.AnzeigeText = "Anrede";
                anrede2.UpdateNoetig = true;
                // This list includes the company salutation, while the person-only overload below
                // uses the Herr/Frau list.
                anrede2.AuswahlListe = BT_Auswahllisten.AnredeComboboxHerrFrauFirma;
                anrede2.PflichtFeld = true;
                anrede2.Max = BT_Basis.GetMaxFeldlaenge("Anrede", typeof(BT_Person));

                if (person != null)
                {
                    // Male maps to Herr_1 and female to Frau_2, passed as strings into AddTo.
                    if (person.Geschlecht.HasValue && person.Geschlecht == BT_ST_Geschlecht.Maennlich_1)
                    {
                        s = BT_ST_Anredeschluessel.Herr_1.ToString();
                    }
                    else if (person.Geschlecht.HasValue && person.Geschlecht == BT_ST_Geschlecht.Weiblich_2)
                    {
                        s = BT_ST_Anredeschluessel.Frau_2.ToString();
                    }
                }
                else if (jP != null)
                {
                    s = BT_ST_Anredeschluessel.Firma_3.ToString();
                }

                anrede2.AddTo(anrede, _partner, GetWertPersonObj, s, SetWertPersonObj);
            }
            else if (jP != null)
            {
                // Employers and the customer-data module get no salutation field for a legal
                // entity. Otherwise Anrede sits directly on the parent with Firma_3 preset.
                if (!jP.IstArbeitgeber() && !_istKundendatenModul)
                {
                    var anrede2 = new BT_ErfassungsfeldInfo<string>();
                    anrede2.Schluessel = "Anrede";
                    anrede2.AnzeigeText = "Anrede";
                    anrede2.UpdateNoetig = true;
                    anrede2.AuswahlListe = BT_Auswahllisten.AnredeComboboxHerrFrauFirma;
                    anrede2.PflichtFeld = true;
                    anrede2.Max = BT_Basis.GetMaxFeldlaenge("Anrede", typeof(BT_Person));
                    s = BT_ST_Anredeschluessel.Firma_3.ToString();
                    anrede2.AddTo(_elternInfo, _partner, GetWertPersonObj, s, SetWertPersonObj);
                }
            }

            if (person != null)
            {
                // FirstOrDefault yields null when the container was not built, for example when a
                // Geschlecht entry already exists and istkrank is false.
                this.AddPersonAnschriftErfassungsfeldInfo(person, _elternInfo, _elternInfo.KindInfos.FirstOrDefault(k => k.Schluessel == "AnredeTitel"), _pflichtfeld, _hauptwohnsitz, _pruefen);
            }
            else
            {
                // Reached for legal entities, and also when the partner is null or neither type;
                // jP is then null.
                this.AddPersonAnschriftErfassungsfeldInfo(jP, _elternInfo, _pflichtfeld, _hauptwohnsitz, _pruefen);
            }
        }

        /// <summary>
        /// Fügt die Felder für die Anschrift einer ElementarenAnschrift zum ErfassungsfeldInfo hinzu.
        /// </summary>
        /// <param name="_person">Person für den die Felder hinzugefügt werden sollen. Muss Teil des technischen Datensatzes sein.</param>
        /// <param name="_elternInfo">Das Elternteil.</param>
        /// <param name="_pflichtfeld">Gibt an, ob die Felder Pflichtfelder sind.</param>
        /// <param name="_pruefen">Gibt an, ob die Felder manuell geprüft werden müssen.</param>
        public void AddPersonAnschriftErfassungsfeldInfo(BT_Person _person, BT_ErfassungsfeldInfo _elternInfo, bool _pflichtfeld, bool _pruefen)
        {
            // A null parent or person returns at once and adds nothing.
            if (_elternInfo == null) { return; }

            if (_person == null) { return; }

            // Unlike the partner variant, PartnerID is recorded here without a null check.
            _elternInfo.DatenPaare.Add(new BT_AuswahlEintrag<string>("PartnerID", _person.PartnerID));

            BT_ErfassungsfeldInfo<string> anrede = null;
            // This uses the same technical-data test as the partner variant, with the keys built
            // from the person's PartnerID.
            if (istkrank || (!this.TechnischeDaten.HatEintragMitSchluessel(_person.PartnerID + "Geschlecht") && !this.TechnischeDaten.HatEintragMitSchluessel(_person.PartnerID + "GeschlechtPruefung")))
            {
                // Outside the customer calculator, a mandatory switchable container holds Anrede,
                // and Anrede's own mandatory flag follows _pflichtfeld.
                if (!this.Antrag.IstKundenrechner())
                {
                    anrede = new BT_ErfassungsfeldInfo<string>() { Schluessel = "AnredeTitel", AnzeigeText = "Anrede Titel", Typ = BT_Typ.StringKomboUmschaltbar, PflichtFeld = true, Wert = "AnredeTitel" };
                    anrede.AddTo(_elternInfo);

                    var anrede3 = new BT_ErfassungsfeldInfo<string>();
                    anrede3.Schluessel = "Anrede";
                    anrede3.AnzeigeText = "Anrede";
                    anrede3.Uid = "kundeAnrede";
                    anrede3.AuswahlListe = BT_Auswahllisten.AnredeComboboxHerrFrau;
                    anrede3.PflichtFeld = _pflichtfeld;
                    anrede3.Max = BT_Basis.GetMaxFeldlaenge("Anrede", typeof(BT_Person));

                    string temp = "";
                    if (_person != null && _person.Geschlecht.HasValue && _person.Geschlecht == BT_ST_Geschlecht.Maennlich_1)
                    {
                        temp = BT_ST_Anredeschluessel.Herr_1.ToString();
                    }
                    else if (_person != null && _person.Geschlecht.HasValue && _person.Geschlecht == BT_ST_Geschlecht.Weiblich_2)
                    {
                        temp = BT_ST_Anredeschluessel.Frau_2.ToString();
                    }

                    anrede3.AddTo(anrede, _person, GetWertPersonObj, temp, SetWertPersonObj);
                }
                else
                {
                    // In the customer calculator, Anrede is a flat StringKombo on the parent, and
                    // anrede stays null.
                    var anrede2 = new BT_ErfassungsfeldInfo<string>();
                    anrede2.Schluessel = "Anrede";
                    anrede2.AnzeigeText = "Anrede";
                    anrede2.AuswahlListe = BT_Auswahllisten.AnredeComboboxHerrFrau;
                    anrede2.Typ = BT_Typ.StringKombo;
                    anrede2.PflichtFeld = _pflichtfeld;
                    anrede2.Max = BT_Basis.GetMaxFeldlaenge("Anrede", typeof(BT_Person));

                    anrede2.Uid = "kundeAnrede";

                    string temp = "";
                    if (_person != null && _person.Geschlecht.HasValue && _person.Geschlecht == BT_ST_Geschlecht.Maennlich_1)
                    {
                        temp = BT_ST_Anredeschluessel.Herr_1.ToString();
                    }
                    else if (_person != null && _person.Geschlecht.HasValue && _person.Geschlecht == BT_ST_Geschlecht.Weiblich_2)
                    {
                        temp = BT_ST_Anredeschluessel.Frau_2.ToString();
                    }

                    anrede2.AddTo(_elternInfo, _person, GetWertPersonObj, temp, SetWertPersonObj);
                }
            }

            // anrede is null unless the container was built here. The argument in the
            // Hauptwohnsitz position is always false on this path.
            this.AddPersonAnschriftErfassungsfeldInfo(_person, _elternInfo, anrede, _pflichtfeld, false, _pruefen);
        }
    }
}
