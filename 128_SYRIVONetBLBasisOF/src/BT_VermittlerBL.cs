/*
 * Business logic for the broker (Vermittler) of a process. It finds the active broker, builds the
 * BT_ErfassungsfeldInfo tree that shows the broker's agency numbers, address, commission levels,
 * logo, cooperation partners and application cover sheet, and writes edited fields back into the
 * process data. AktuellerVermittler and GetVermittler are the lookups that every other method
 * calls, and both may add a default broker to the process data as a side effect. Reading starts at
 * GetVermittlerErfassungsfelder, which nests every group builder under one 'GruppeVermittler'
 * node. Writing starts at SetWertVermittler, which sends each child group to the matching SetWert
 * method by its group key. Every one of those write methods is gated by
 * VermittlerdatenÜbernehmenJn, except the user id in SetWertAgenturDaten.
 */
namespace SYRIVO.Net.BL.BasisOF
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.Benutzerverwaltung.API;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global.Version;

    /// <summary>
    /// Business Logik API für Vermittler im GDV
    /// </summary>
    public static class BT_VermittlerBL
    {
        /// <summary>
        /// Liefert immer den "Aktiven" Vermittler. Dies ist entweder
        /// der letzte Vermittler in der Partnerliste oder der Analyse-Vermittler.
        /// </summary>
        /// <param name="_allg"> Der Allgemeine Daten. </param>
        /// <returns> Gibt den "Aktiven" Vermittler zurück. </returns>
        public static BT_Partner AktuellerVermittler(this BT_BasisOF _allg)
        {
            // In analysis mode the broker comes from Analyse.VermittlerAnalyse, which refers to a
            // partner through its PartnerID. The process's own broker list is neither read nor
            // changed in this branch.
            if (_allg.IsAnalyseVermittler)
            {
                BT_Partner partner = null;
                // Both the analysis record and a non-blank PartnerID are required before the
                // lookup. A missing record or a blank id leaves partner null, which leads to a
                // fresh analysis broker being created below.
                if (_allg.Analyse.VermittlerAnalyse != null && !string.IsNullOrWhiteSpace(_allg.Analyse.VermittlerAnalyse.PartnerID))
                {
                    partner = _allg.GetPartner(_allg.Analyse.VermittlerAnalyse.PartnerID);
                }

                // A partner that resolves is returned unchanged. If the id was blank or GetPartner
                // found nothing, the code continues and replaces the analysis record.
                if (partner != null)
                {
                    return partner;
                }

                // Overwrites the analysis record with a newly created natural-person broker, then
                // resolves its partner through the new id. A stored record whose id no longer
                // resolves is therefore replaced rather than returned. Only this analysis branch
                // creates a natural person; the default below is a legal entity.
                _allg.Analyse.VermittlerAnalyse = _allg.Daten.ErstelleNeuenVermittlerAlsNatuerlichePerson();
                partner = _allg.GetPartner(_allg.Analyse.VermittlerAnalyse.PartnerID);
                return partner;
            }

            // wenn kein Vermittler drin ist, einen neuen Vermittler anlegen
            if (_allg.Daten.Vermittler.Count == 0)
            {
                // Outside analysis mode, an empty broker list gets a legal-entity broker, so the
                // lookup below normally has something to find. Calling this method can therefore
                // change the process data even though it reads like a getter.
                var vermittler = _allg.Daten.ErstelleNeuenVermittlerAlsJuristischePerson();
                _allg.Daten.Vermittler.Add(vermittler);
            }

            // The process data supply the broker partners. The last one counts as the active
            // broker, so appending a broker to the end changes what every later call returns.
            var vermittlerPartner = _allg.Daten.GetVermittler();
            // A null or empty result is passed on to the caller as null, so callers of
            // AktuellerVermittler must handle a missing broker.
            if (vermittlerPartner == null || vermittlerPartner.Count == 0)
            {
                return null;
            }

            return vermittlerPartner.LastOrDefault();
        }

        /// <summary>
        /// Liefert den Vermittler des Vorgangs.
        /// </summary>
        /// <param name="_allg"> Der Allgemeine Daten. </param>
        /// <returns> Gibt den Vermittler des Vorgangs zurück, wenn es einen gibt, sonst null. </returns>
        /// <remarks>In einem Vorgang hinterlegte Fremdvermittler wird zusätzlich ignoriert,
        /// da diese im normalen Betrieb auch nicht von außen verwendet werden. (Beispiel Verteilung - firmenspezifischer Code)</remarks>
        public static BT_Vermittler GetVermittler(BT_BasisOF _allg)
        {
            // The first lookup may itself add a default broker (see AktuellerVermittler). The
            // block below therefore runs only if that lookup still returns null.
            BT_Partner aktVermittler = _allg.AktuellerVermittler();

            // When the first lookup returned null in either mode, a legal-entity broker is
            // appended to the process data. If Daten is null, nothing is added.
            if (aktVermittler == null && _allg.Daten != null)
            {
                // Ein Vorgang sollte im normalen Fall (vermutlich nach dem setzen der Richtung) immer einen Vermittler haben. Falls nicht wird einer per default eingesetzt.
                _allg.Daten.Vermittler.Add(_allg.Daten.ErstelleNeuenVermittlerAlsJuristischePerson());
            }

            // Looked up again so that a broker appended just above is picked up.
            aktVermittler = _allg.AktuellerVermittler();

            // In analysis mode the analysis record itself is returned, not an entry of
            // Daten.Vermittler, so every setter that uses this result writes into the analysis
            // record.
            if (_allg.IsAnalyseVermittler)
            {
                return _allg.Analyse.VermittlerAnalyse;
            }

            if (aktVermittler == null)
            {
                return null;
            }

            if (_allg.Daten != null)
            {
                // Matches the active partner to its broker record by PartnerID. If several records
                // share the id, the first one wins.
                var vermittler = _allg.Daten.Vermittler.FirstOrDefault(_verittler => _verittler.PartnerID == aktVermittler.PartnerID);
                if (vermittler == null)
                {
                    // A partner without a broker record gets a new record that carries only the
                    // PartnerID. It is appended, so later calls find and reuse it instead of
                    // creating another.
                    vermittler = new BT_Vermittler { PartnerID = aktVermittler.PartnerID };
                    // The newly added record is returned.
                    _allg.Daten.Vermittler.Add(vermittler);
                }

                return vermittler;
            }

            return null;
        }

        /// <summary>
        /// Swapt den Vermittler des aktuellen Vertrages. Wenn der aktuelle Vermittler eine Person ist, wird das Programm auf eine Juristische Form gewechselt und die hinzugefügten Daten geklont/übernommen.
        /// </summary>
        /// <param name="_allg">Instanz der Allgemeinen BL.</param>
        private static void SwitchVermittlerPerson(this BT_BasisOF _allg)
        {
            BT_Partner partner = null;

            // AktuellerVermittler is evaluated again at each use here. The type check picks the
            // clone's target type: a natural person becomes a legal entity and a legal entity
            // becomes a natural person.
            if (_allg.AktuellerVermittler() is BT_Person)
            {
                partner = (BT_JuristischePerson)_allg.AktuellerVermittler().CloneBasisObjektInZielTyp(typeof(BT_JuristischePerson));
            }
            else if (_allg.AktuellerVermittler() is BT_JuristischePerson)
            {
                partner = (BT_Person)_allg.AktuellerVermittler().CloneBasisObjektInZielTyp(typeof(BT_Person));
            }

            // Only a successful clone changes the partner list. Any other partner type, or no
            // active broker, leaves the list as it is.
            if (partner != null)
            {
                // The clone takes the old broker's place in the partner list. The broker to remove
                // is fetched again here, before the clone is added to the list.
                _allg.Daten.Partnerliste().Remove(_allg.AktuellerVermittler());
                _allg.Daten.Partnerliste().Add(partner);
            }
        }

        /// <summary>
        /// Liefert die Erfassungsfelder für den Vermittlers zurück.
        /// </summary>
        /// <param name="_allg">Allgemeine BL.</param>
        /// <returns>Erfassungsfelder der Vermittler</returns>
        public static List<BT_ErfassungsfeldInfo> GetVermittlerErfassungsfelder(this BT_BasisOF _allg)
        {
            // Returns a one-element list whose only node is the 'GruppeVermittler' group. The
            // subgroups are added in a fixed order: agency data, address, commission levels,
            // other, cover sheet and cooperation.
            var liste = new List<BT_ErfassungsfeldInfo>();
            var gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVermittler", "Vermittler");
            liste.Add(gruppe);

            // Each group builder resolves the active broker on its own, so AktuellerVermittler or
            // GetVermittler runs several times per build, each time with the side effects
            // described there.
            gruppe.Add(GetAgenturdatenErfassungsfelder(_allg));
            gruppe.Add(GetVermittlerdatenErfassungsfelder(_allg));
            gruppe.Add(GetAbweichendeProvisionsverteiler(_allg));
            gruppe.Add(GetGruppeSonstiges(_allg));
            // Both groups are built before the permission check, so the flag can be set on either
            // of them before they are added to the parent.
            var gruppeAntragsbegleitschein = GetGruppeAntragsbegleitschein(_allg);
            var gruppeKooperation = GetGruppeKooperation(_allg);
            // Exactly one of the two groups gets the NV_PFLEGE_PROPONENT flag. Users with the
            // L_AntragsbegleitscheinTelviVia right get it on the cooperation group; all other
            // users get it on the cover-sheet group.
            if (_allg.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_AntragsbegleitscheinTelviVia))
            {
                gruppeKooperation.AddKennzeichen(BT_Kennzeichen.NV_PFLEGE_PROPONENT);
            }
            else
            {
                gruppeAntragsbegleitschein.AddKennzeichen(BT_Kennzeichen.NV_PFLEGE_PROPONENT);
            }

            gruppe.Add(gruppeAntragsbegleitschein);
            gruppe.Add(gruppeKooperation);
            return liste;
        }

        /// <summary>
        /// Holt 'Vermittlerdaten Adresse' als <see cref="BT_ErfassungsfeldInfo"/>.
        /// </summary>
        /// <param name="_allg">Allgemeine BL.</param>
        /// <returns>Vermittlerdaten Efi's</returns>
        private static BT_ErfassungsfeldInfo GetVermittlerdatenErfassungsfelder(this BT_BasisOF _allg)
        {
            // Without an active broker, or with a blank PartnerID, the group is returned with no
            // fields. Otherwise it is filled from the broker partner, using one of two layouts
            // depending on the partner's type.
            var gruppeBasis = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVermittlerAdresse", "Vermittleradresse");

            var aktuellerVermittler = _allg.AktuellerVermittler();
            // Null when the broker is a legal entity or another partner type. This value chooses
            // between the person layout and the legal-entity layout below.
            var aktuelleVermittlerPerson = aktuellerVermittler as BT_Person;
            if (aktuellerVermittler != null && !string.IsNullOrWhiteSpace(aktuellerVermittler.PartnerID))
            {
                var rechtsform = BT_BasisEfiFactory.RechtsformVermittler;
                // If no legal-form info can be built for the partner, the field shows NichtBekannt
                // instead of staying empty.
                var rf = BT_RechtsformInfo.Create(aktuellerVermittler);
                rechtsform.Wert = rf == null ? BT_ST_Rechtsform.NichtBekannt.ToString() : rf.Rechtsform.ToString();
                gruppeBasis.Add(rechtsform);

                // Person layout: salutation, title and first name come from the person. The
                // legal-entity layout instead leaves salutation and title empty and flagged, and
                // adds a contact-person field.
                if (aktuelleVermittlerPerson != null)
                {
                    var anrede = BT_BasisEfiFactory.AnredeVermittler;
                    // A salutation that is not set leaves the field at its factory default value.
                    if (aktuelleVermittlerPerson.Anrede.HasValue)
                    {
                        anrede.Wert = aktuelleVermittlerPerson.Anrede.Value.ToString();
                    }

                    gruppeBasis.Add(anrede);

                    var titel = BT_BasisEfiFactory.TitelVermittler;
                    if (aktuelleVermittlerPerson.Titel != null)
                    {
                        titel.Wert = aktuelleVermittlerPerson.Titel;
                    }

                    gruppeBasis.Add(titel);

                    var vorname = BT_BasisEfiFactory.VornameVermittler;
                    vorname.Wert = aktuelleVermittlerPerson.Vorname;
                    gruppeBasis.Add(vorname);

                    var name = BT_BasisEfiFactory.NameVermittler;
                    // Name and Namenszusatz3 are joined into one display field, and
                    // SetNameVermittler splits them again on input. Example: Name 'Beispiel' and
                    // Namenszusatz3 'haus' are shown as 'Beispielhaus'.
                    name.Wert = aktuelleVermittlerPerson.Name + aktuellerVermittler.Namenszusatz3;
                    gruppeBasis.Add(name);

                    var namenszusatz1 = BT_BasisEfiFactory.Namenszusatz1Vermittler;
                    namenszusatz1.Wert = aktuellerVermittler.Namenszusatz1;
                    gruppeBasis.Add(namenszusatz1);

                    var namenszusatz2 = BT_BasisEfiFactory.Namenszusatz2Vermittler;
                    namenszusatz2.Wert = aktuellerVermittler.Namenszusatz2;
                    gruppeBasis.Add(namenszusatz2);
                }
                else
                {
                    var anrede = BT_BasisEfiFactory.AnredeVermittler;
                    // For a legal entity, salutation and title are still added, but without a
                    // value and flagged NV_PFLEGE_PROPONENT.
                    anrede.Kennzeichen = BT_Kennzeichen.NV_PFLEGE_PROPONENT;
                    gruppeBasis.Add(anrede);

                    var titel = BT_BasisEfiFactory.TitelVermittler;
                    titel.Kennzeichen = BT_Kennzeichen.NV_PFLEGE_PROPONENT;
                    gruppeBasis.Add(titel);

                    var name = BT_BasisEfiFactory.NameVermittler;
                    name.Wert = aktuellerVermittler.Name + aktuellerVermittler.Namenszusatz3;
                    gruppeBasis.Add(name);

                    var namenszusatz1 = BT_BasisEfiFactory.Namenszusatz1Vermittler;
                    namenszusatz1.Wert = aktuellerVermittler.Namenszusatz1;
                    gruppeBasis.Add(namenszusatz1);

                    var namenszusatz2 = BT_BasisEfiFactory.Namenszusatz2Vermittler;
                    namenszusatz2.Wert = aktuellerVermittler.Namenszusatz2;
                    gruppeBasis.Add(namenszusatz2);

                    var ansprechpartner = BT_BasisEfiFactory.Ansprechpartner;
                    // The contact-person name is read from the process data by the broker's
                    // PartnerID. SetAnsprechpartnerVermittler writes it back through the same
                    // process data.
                    ansprechpartner.Wert = _allg.Daten.GetAnsprechpartnerName(aktuellerVermittler.PartnerID);
                    gruppeBasis.Add(ansprechpartner);
                }

                var strasse = BT_BasisEfiFactory.StraßeVermittler;
                // Each address part takes the first address entry in which that part is filled, so
                // street, number and city may come from different entries. Example: entries
                // [Strasse 'A', Ort empty] and [Strasse empty, Ort 'B'] show street 'A' and city
                // 'B'. The setters, by contrast, always write to the last entry.
                if (aktuellerVermittler.Anschrift.Any(_an => !string.IsNullOrEmpty(_an.Strasse)))
                {
                    strasse.Wert = aktuellerVermittler.Anschrift.First(_an => !string.IsNullOrEmpty(_an.Strasse)).Strasse;
                }

                gruppeBasis.Add(strasse);

                var hausnummer = BT_BasisEfiFactory.HausnummerVermittler;
                if (aktuellerVermittler.Anschrift.Any(_an => !string.IsNullOrEmpty(_an.Hausnummer)))
                {
                    hausnummer.Wert = aktuellerVermittler.Anschrift.First(_an => !string.IsNullOrEmpty(_an.Hausnummer)).Hausnummer;
                }

                gruppeBasis.Add(hausnummer);

                var land = BT_BasisEfiFactory.LandVermittler;
                // If no address entry has a country, the field defaults to Deutschland_D. This
                // differs from the other address parts, which keep their factory value when
                // nothing is found.
                if (aktuellerVermittler.Anschrift.Any(_an => _an.Land.HasValue))
                {
                    land.Wert = aktuellerVermittler.Anschrift.First(_an => _an.Land.HasValue).Land.ToString();
                }
                else
                {
                    land.Wert = BT_ST_Laenderkennzeichen.Deutschland_D.ToString();
                }

                gruppeBasis.Add(land);

                var plz = BT_BasisEfiFactory.PlzVermittler;
                if (aktuellerVermittler.Anschrift.Any(_an => !string.IsNullOrEmpty(_an.Postleitzahl)))
                {
                    plz.Wert = aktuellerVermittler.Anschrift.First(_an => !string.IsNullOrEmpty(_an.Postleitzahl)).Postleitzahl;
                }

                gruppeBasis.Add(plz);

                var ort = BT_BasisEfiFactory.OrtVermittler;
                if (aktuellerVermittler.Anschrift.Any(_an => !string.IsNullOrEmpty(_an.Ort)))
                {
                    ort.Wert = aktuellerVermittler.Anschrift.First(_an => !string.IsNullOrEmpty(_an.Ort)).Ort;
                }

                gruppeBasis.Add(ort);

                // Each phone row is built here as a ZeileTelefon row with two children: 'Auswahl'
                // with the phone-type list, and 'Telefon' capped at the Kommunikationsadresse
                // length. SetTelefonverbindung reads them back by exactly these keys, so renaming
                // a key breaks saving.
                var telefonband1 = new BT_ErfassungsfeldInfo<string> { Schluessel = "ZeileTelefontypnummer1", AnzeigeText = "Telefon 1", Typ = BT_Typ.ZeileTelefon };
                telefonband1.AddTo(gruppeBasis);

                var auswahl1 = new BT_ErfassungsfeldInfo<string> { Schluessel = "Auswahl", AuswahlListe = BT_Auswahllisten.Telefonnummertyp(aktuellerVermittler) };
                auswahl1.AddTo(telefonband1);

                var telefon1 = new BT_ErfassungsfeldInfo<string> { Schluessel = "Telefon", AnzeigeText = "Telefon 1", Typ = BT_Typ.TextBox, Max = BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung)) };
                telefon1.AddTo(telefonband1);

                // Phone connections 0 and 1 fill rows 1 and 2. A missing connection leaves the row
                // empty, and a missing ArtID leaves the type unselected while the number is still
                // shown.
                var telefonverbindung1 = aktuellerVermittler.GetTelefonverbindung(0);
                if (telefonverbindung1 != null)
                {
                    if (telefonverbindung1.ArtID.HasValue)
                    {
                        auswahl1.Wert = telefonverbindung1.ArtID.Value.ToString();
                    }

                    telefon1.Wert = telefonverbindung1.Kommunikationsadresse;
                }

                var telefonband2 = new BT_ErfassungsfeldInfo<string> { Schluessel = "ZeileTelefontypnummer2", AnzeigeText = "Telefon 2", Typ = BT_Typ.ZeileTelefon };
                telefonband2.AddTo(gruppeBasis);

                var auswahl2 = new BT_ErfassungsfeldInfo<string> { Schluessel = "Auswahl", AuswahlListe = BT_Auswahllisten.Telefonnummertyp(aktuellerVermittler) };
                auswahl2.AddTo(telefonband2);

                var telefon2 = new BT_ErfassungsfeldInfo<string> { Schluessel = "Telefon", AnzeigeText = "Telefon 2", Typ = BT_Typ.TextBox, Max = BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung)) };
                telefon2.AddTo(telefonband2);

                // Same as row 1, but for the second phone connection of the broker.
                var telefonverbindung2 = aktuellerVermittler.GetTelefonverbindung(1);
                if (telefonverbindung2 != null)
                {
                    if (telefonverbindung2.ArtID.HasValue)
                    {
                        auswahl2.Wert = telefonverbindung2.ArtID.Value.ToString();
                    }

                    telefon2.Wert = telefonverbindung2.Kommunikationsadresse;
                }

                var fax = BT_BasisEfiFactory.FaxnummerVermittler;
                // Fax shows the first connection of type Telefax_40 or FaxMobil. E-mail below
                // shows the first connection of type EMail_50 or EMailPrivat_51.
                if (aktuellerVermittler.Kommunikationsverbindung.Any(_kv => _kv.ArtID == BT_ST_Kommunikationstyp.Telefax_40 || _kv.ArtID == BT_ST_Kommunikationstyp.FaxMobil))
                {
                    fax.Wert = aktuellerVermittler.Kommunikationsverbindung.First(_kv => (_kv.ArtID == BT_ST_Kommunikationstyp.Telefax_40 || _kv.ArtID == BT_ST_Kommunikationstyp.FaxMobil)).Kommunikationsadresse;
                }

                gruppeBasis.Add(fax);

                var email = BT_BasisEfiFactory.EmailVermittler;
                if (aktuellerVermittler.Kommunikationsverbindung.Any(_kv => _kv.ArtID == BT_ST_Kommunikationstyp.EMail_50 || _kv.ArtID == BT_ST_Kommunikationstyp.EMailPrivat_51))
                {
                    email.Wert = aktuellerVermittler.Kommunikationsverbindung.First(_kv => (_kv.ArtID == BT_ST_Kommunikationstyp.EMail_50 || _kv.ArtID == BT_ST_Kommunikationstyp.EMailPrivat_51)).Kommunikationsadresse;
                }

                gruppeBasis.Add(email);
            }

            return gruppeBasis;
        }

        /// <summary>
        /// Holt 'Agenturdaten' als <see cref="BT_ErfassungsfeldInfo"/>.
        /// </summary>
        /// <param name="_allg">Allgemeine BL.</param>
        /// <returns>Vermittlerdaten Efi's</returns>
        private static BT_ErfassungsfeldInfo GetAgenturdatenErfassungsfelder(this BT_BasisOF _allg)
        {
            // Agenturdaten
            var aktuellerVermittler = GetVermittler(_allg);
            // Niederlassungsdaten holds the inkasso, care, evaluator and own-agency values. When
            // it is null, those fields are added without a value.
            var nvgVermittler = aktuellerVermittler.Niederlassungsdaten;
            var gruppeAgenturDaten = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAgenturDaten", "Agenturdaten");
            var info = BT_ErfassungsfeldFabrik.InfoOberpunkt("Agenturnummern", "Agenturnummern");
            gruppeAgenturDaten.Add(info);

            // The closing office shows VermittlernummerVU and the employee office number shows
            // VermittlernummerVM; both are stored on the broker record itself, while the other
            // numbers come from Niederlassungsdaten.
            var abschluss = BT_BasisEfiFactory.AbschlussstelleVermittler;
            if (aktuellerVermittler != null && aktuellerVermittler.VermittlernummerVU != null)
            {
                abschluss.Wert = aktuellerVermittler.VermittlernummerVU;
            }

            gruppeAgenturDaten.Add(abschluss);

            var inkasso = BT_BasisEfiFactory.InkassostelleVermittler;
            if (nvgVermittler != null)
            {
                inkasso.Wert = nvgVermittler.Inkasso;
            }

            gruppeAgenturDaten.Add(inkasso);

            var betreuung = BT_BasisEfiFactory.BetreuungsstelleVermittler;
            if (nvgVermittler != null)
            {
                betreuung.Wert = nvgVermittler.Betreuung;
            }

            gruppeAgenturDaten.Add(betreuung);

            var auswerter = BT_BasisEfiFactory.AuswerterVermittler;
            if (nvgVermittler != null)
            {
                auswerter.Wert = nvgVermittler.Auswerter;
            }

            gruppeAgenturDaten.Add(auswerter);

            var mitarbeiterBueronummer = BT_BasisEfiFactory.MitarbeiterBueronummer;
            if (aktuellerVermittler != null && aktuellerVermittler.VermittlernummerVM != null)
            {
                mitarbeiterBueronummer.Wert = aktuellerVermittler.VermittlernummerVM;
            }

            gruppeAgenturDaten.Add(mitarbeiterBueronummer);

            // The user-id field is always added without a value. SetWertAgenturDaten passes it to
            // SetzeKennung even when the other broker data may not be written.
            var benutzerkennung = BT_BasisEfiFactory.BenutzerKennungVermittler;
            gruppeAgenturDaten.Add(benutzerkennung);

            var eigeneAgentur = BT_BasisEfiFactory.EigeneAgenturVermittler;
            if (nvgVermittler != null)
            {
                eigeneAgentur.Wert = nvgVermittler.EigeneAgentur;
            }

            gruppeAgenturDaten.Add(eigeneAgentur);

            // The status field is added only when there is a broker record, and it carries no
            // value.
            var vermittlerstatus = BT_BasisEfiFactory.Vermittlerstatus;
            if (aktuellerVermittler != null)
            {
                gruppeAgenturDaten.Add(vermittlerstatus);
            }

            return gruppeAgenturDaten;
        }

        /// <summary>
        /// Holt 'Abweichende Provisionsverteiler' als <see cref="BT_ErfassungsfeldInfo"/>.
        /// </summary>
        /// <param name="_allg">Allgemeine BL.</param>
        /// <returns>Vermittlerdaten Efi's</returns>
        private static BT_ErfassungsfeldInfo GetAbweichendeProvisionsverteiler(this BT_BasisOF _allg)
        {
            // Builds one integer field per commission level. Each key ends in its level, and
            // SetWertAbweichendeProvisionsverteiler maps the key back to that level. Levels 0, 2
            // to 6, 8 and 9 are offered; 1 and 7 are not.
            var abweicheProVer = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAbweichendeProvisionsverteiler", "Abweichende Provisionsverteiler");

            var ap0 = BT_ErfassungsfeldFabrik.InfoInt("AbweichendeProvisionsverteiler0", "0");
            // Each getWertProvisionsEbene call resolves the broker again through GetVermittler,
            // which can append broker records as a side effect.
            ap0.Wert = getWertProvisionsEbene(_allg, "0");
            abweicheProVer.Add(ap0);
            var ap2 = BT_ErfassungsfeldFabrik.InfoInt("AbweichendeProvisionsverteiler2", "2");
            ap2.Wert = getWertProvisionsEbene(_allg, "2");
            abweicheProVer.Add(ap2);
            var ap3 = BT_ErfassungsfeldFabrik.InfoInt("AbweichendeProvisionsverteiler3", "3");
            ap3.Wert = getWertProvisionsEbene(_allg, "3");
            abweicheProVer.Add(ap3);
            var ap4 = BT_ErfassungsfeldFabrik.InfoInt("AbweichendeProvisionsverteiler4", "4");
            ap4.Wert = getWertProvisionsEbene(_allg, "4");
            abweicheProVer.Add(ap4);
            var ap5 = BT_ErfassungsfeldFabrik.InfoInt("AbweichendeProvisionsverteiler5", "5");
            ap5.Wert = getWertProvisionsEbene(_allg, "5");
            abweicheProVer.Add(ap5);
            var ap6 = BT_ErfassungsfeldFabrik.InfoInt("AbweichendeProvisionsverteiler6", "6");
            ap6.Wert = getWertProvisionsEbene(_allg, "6");
            abweicheProVer.Add(ap6);
            var ap8 = BT_ErfassungsfeldFabrik.InfoInt("AbweichendeProvisionsverteiler8", "8 (BD)");
            ap8.Wert = getWertProvisionsEbene(_allg, "8");
            abweicheProVer.Add(ap8);

            var ap9 = BT_ErfassungsfeldFabrik.InfoInt("AbweichendeProvisionsverteiler9", "9 (VD)");
            ap9.Wert = getWertProvisionsEbene(_allg, "9");
            abweicheProVer.Add(ap9);
            return abweicheProVer;
        }

        /// <summary>
        /// Liefert den Wert der Ebene des Abweichend/Vertriebsweges
        /// </summary>
        /// <param name="_allg"> The allg.</param>
        /// <param name="_index"> The index.</param>
        private static int? getWertProvisionsEbene(BT_BasisOF _allg, string _index)
        {
            // Walks broker, Niederlassungsdaten, AbweichenderProvisionsverteiler and then the
            // level entry. A missing link at any step yields null, which shows as an empty field.
            var aktVermittler = GetVermittler(_allg);
            if (aktVermittler != null)
            {
                var niederlassungsDaten = aktVermittler.Niederlassungsdaten;
                if (niederlassungsDaten != null)
                {
                    var abweichenderNvgVermittler = niederlassungsDaten.AbweichenderProvisionsverteiler;
                    if (abweichenderNvgVermittler != null)
                    {
                        // Levels are compared as strings, so '0' and '00' are different levels. If
                        // several entries share a level, the first one is used.
                        var pe = abweichenderNvgVermittler.ProvisionsEbene.Where(_pe => _pe.Ebene == _index).FirstOrDefault();
                        if (pe != null)
                        {
                            return pe.Wert;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Holt den letzten Adresseintrag des Vermittlers.
        /// </summary>
        /// <param name="_aktuellerVermittler">Vermittler</param>
        /// <returns>Der letzte Adresseintrag des Vermittlers.</returns>
        public static BT_Partneranschrift GetLetzteVermittlerAnschrift(BT_Partner _aktuellerVermittler)
        {
            // For a non-null partner an entry is always returned: an empty address list first gets
            // a blank entry, so the setters always have an entry to write into. The entry is added
            // to the partner even if the value written into it is empty.
            if (_aktuellerVermittler != null)
            {
                if (_aktuellerVermittler.Anschrift.Count == 0)
                {
                    _aktuellerVermittler.Anschrift.Add(new BT_Partneranschrift());
                }

                return _aktuellerVermittler.Anschrift.Last();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Holt 'Gruppe-Sonstiges-Vermittlder' als <see cref="BT_ErfassungsfeldInfo"/>.
        /// </summary>
        /// <param name="_allg">Allgemeine BL.</param>
        /// <returns>Sonstiges Vermittler Efi</returns>
        private static BT_ErfassungsfeldInfo GetGruppeSonstiges(this BT_BasisOF _allg)
        {
            // The group holds only the logo field, flagged NV_PFLEGE_PROPONENT. No value is set
            // here; the stored path is read by GetFirmenlogoPfad and written by
            // SetWertFirmenlogoPfad.
            var basis = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeSonstiges", "sonstiges");

            var firmenlogo = new BT_ErfassungsfeldInfo<string>();
            firmenlogo.Schluessel = "Firmenlogo";
            firmenlogo.AnzeigeText = "Firmenlogo für Druckausgabe";
            firmenlogo.AddKennzeichen(BT_Kennzeichen.NV_PFLEGE_PROPONENT);
            firmenlogo.AddTo(basis);

            return basis;
        }

        /// <summary>
        /// Holt den Pfad des Firmenlogos..
        /// </summary>
        /// <param name="_aktuellerVermittler">Der Vermittler.</param>
        /// <returns>Pfad des Firmenlogos.</returns>
        public static string GetFirmenlogoPfad(BT_Vermittler _aktuellerVermittler)
        {
            // Returns null when the broker or its branch data are missing. Otherwise it returns
            // the stored path as is, which may itself be null or empty.
            if (_aktuellerVermittler != null && _aktuellerVermittler.Niederlassungsdaten != null)
            {
                return _aktuellerVermittler.Niederlassungsdaten.PartnerLogoPfad;
            }

            return null;
        }

        /// <summary>
        /// Baut die Kooperatoren Gruppe
        /// </summary>
        /// <param name="_allg">Allgemeine Daten.</param>
        /// <returns>Erfassungsfeld der Kooperatoren Gruppe</returns>
        private static BT_ErfassungsfeldInfo GetGruppeKooperation(this BT_BasisOF _allg)
        {
            // Always builds two cooperator blocks, whether or not cooperators exist, so the form
            // has the same fields every time.
            var kooperation = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeKooperation", "In Kooperation mit");

            // The first cooperator fills block 1. A second cooperator is used only when exactly
            // two exist. Example: with three cooperators, block 1 shows the first one and block 2
            // stays empty.
            var kooperatoren = _allg.AktuellerVermittler.GetKooperatoren(_allg.Daten);
            // The digit in the row keys matters: SetWertKooperation decides by
            // Schluessel.Contains('1') or Contains('2') which cooperator a filled field belongs
            // to. The inner street, number, postcode and city keys are the same in both blocks;
            // only the name and row keys differ.
            AddkooperatorsInfo(kooperation, kooperatoren.FirstOrDefault(), "VermittlerKooperatorName1", "VermittlerKooperator1AdresseZeile", "VermittlerKooperatorAdresse", "VermittlerKooperatorHausnummer", "VermittlerKooperator1OrtZeile", "VermittlerKooperatorPlz", "VermittlerKooperatorOrt");
            BT_Partner kooperator2 = null;
            if (kooperatoren.Count == 2)
            {
                kooperator2 = kooperatoren.LastOrDefault();
            }

            AddkooperatorsInfo(kooperation, kooperator2, "VermittlerKooperatorName2", "VermittlerKooperator2AdresseZeile", "VermittlerKooperatorAdresse", "VermittlerKooperatorHausnummer", "VermittlerKooperator2OrtZeile", "VermittlerKooperatorPlz", "VermittlerKooperatorOrt");

            return kooperation;
        }

        /// <summary>
        /// Holt Gruppe-Antragsbegleitschein- Vermittler als <see cref="BT_ErfassungsfeldInfo"/>
        /// </summary>
        /// <param name="_allg">Allgemeine BL.</param>
        /// <returns>Antragsbegleitschein Vermittler Efi</returns>
        private static BT_ErfassungsfeldInfo GetGruppeAntragsbegleitschein(this BT_BasisOF _allg)
        {
            var gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAntragsbegleitschein", "Antragsbegleitschein");

            // Reads the branch data from the BL's AktuellerVermittler member. Each of the three
            // kinds (Direktion, Organisationsleiter, Finanzkaufmann) uses the first cover-sheet
            // entry with that ArtID.
            var nvgVermittler = _allg.AktuellerVermittler.Niederlassungsdaten;

            BT_Antragsbegleitschein abSchein = null;
            if (nvgVermittler != null)
            {
                abSchein = nvgVermittler.Antragsbegleitschein.FirstOrDefault(ab => ab.ArtID == BT_ST_BegleitscheinArt.Direktion);
            }

            var vermittlerdaten_direktion_name = BT_ErfassungsfeldFabrik.InfoString("VermittlerFGNameDirektion", "Name Direktion");
            if (abSchein != null)
            {
                vermittlerdaten_direktion_name.Wert = abSchein.Name;
            }

            gruppe.Add(vermittlerdaten_direktion_name);

            var vermittlerdaten_direktion_gpNummer = BT_ErfassungsfeldFabrik.InfoString("VermittlerFGDirektionGPNummer", "GP-Nummer");
            if (abSchein != null)
            {
                vermittlerdaten_direktion_gpNummer.Wert = abSchein.GPNummer;
            }

            gruppe.Add(vermittlerdaten_direktion_gpNummer);

            var vermittlerdaten_direktion_provisionssatz = BT_ErfassungsfeldFabrik.InfoString("VermittlerFGDirektionProvisionssatz", "Provisionssatz");
            if (abSchein != null)
            {
                // The rate is shown as its integer text, or empty when unset.
                // SetWertAntragsbegleitschein parses it back with int.TryParse.
                vermittlerdaten_direktion_provisionssatz.Wert = abSchein.Provisionssatz.HasValue ? abSchein.Provisionssatz.Value.ToString() : null;
            }

            gruppe.Add(vermittlerdaten_direktion_provisionssatz);

            BT_Antragsbegleitschein abscheinOrg = null;
            if (nvgVermittler != null)
            {
                abscheinOrg = nvgVermittler.Antragsbegleitschein.FirstOrDefault(ab => ab.ArtID == BT_ST_BegleitscheinArt.Organisationsleiter);
            }

            var vermittlerdaten_org_name = BT_ErfassungsfeldFabrik.InfoString("VermittlerFGNameOrganisationsleiter", "Name Organisationsleiter/in");
            if (abscheinOrg != null)
            {
                vermittlerdaten_org_name.Wert = abscheinOrg.Name;
            }

            gruppe.Add(vermittlerdaten_org_name);

            var vermittlerdaten_org_gpnummer = BT_ErfassungsfeldFabrik.InfoString("VermittlerFGOrganisationsleiterGPNummer", "GP-Nummer");
            if (abscheinOrg != null)
            {
                vermittlerdaten_org_gpnummer.Wert = abscheinOrg.GPNummer;
            }

            gruppe.Add(vermittlerdaten_org_gpnummer);

            var vermittlerdaten_org_provisionssatz = BT_ErfassungsfeldFabrik.InfoString("VermittlerFGOrganisationsleiterProvisionssatz", "Provisionssatz");
            if (abscheinOrg != null)
            {
                vermittlerdaten_org_provisionssatz.Wert = abscheinOrg.Provisionssatz.HasValue ? abscheinOrg.Provisionssatz.Value.ToString() : null;
            }

            gruppe.Add(vermittlerdaten_org_provisionssatz);

            BT_Antragsbegleitschein abscheinFin = null;
            if (nvgVermittler != null)
            {
                abscheinFin = nvgVermittler.Antragsbegleitschein.FirstOrDefault(ab => ab.ArtID == BT_ST_BegleitscheinArt.Finanzkaufmann);
            }

            var vermittlerdaten_fin_kaufmann = BT_ErfassungsfeldFabrik.InfoString("VermittlerFGNameFinanzkaufmann", "Name Finanzkaufmann/frau");
            if (abscheinFin != null)
            {
                vermittlerdaten_fin_kaufmann.Wert = abscheinFin.Name;
            }

            gruppe.Add(vermittlerdaten_fin_kaufmann);

            var vermittlerdaten_fin_gpnummer = BT_ErfassungsfeldFabrik.InfoString("VermittlerFGFinanzkaufmannGPNummer", "GP-Nummer");
            if (abscheinFin != null)
            {
                vermittlerdaten_fin_gpnummer.Wert = abscheinFin.GPNummer;
            }

            gruppe.Add(vermittlerdaten_fin_gpnummer);

            var vermittlerdaten_fin_provisionssatz = BT_ErfassungsfeldFabrik.InfoString("VermittlerFGFinanzkaufmannProvisionssatz", "Provisionssatz");
            if (abscheinFin != null)
            {
                vermittlerdaten_fin_provisionssatz.Wert = abscheinFin.Provisionssatz.HasValue ? abscheinFin.Provisionssatz.Value.ToString() : null;
            }

            gruppe.Add(vermittlerdaten_fin_provisionssatz);

            return gruppe;
        }

        /// <summary>
        /// Methode zu Generierung der Kooperatoreninfos zum Erfassungsfeld GruppeKooperation
        /// </summary>
        /// <param name="_eltern"> eltern Erfassungsfeld</param>
        /// <param name="_partner"> Partner zu dem die Details gemacht werden</param>
        /// <param name="_name"> Name Erfassungsfeld</param>
        /// <param name="_adressezeile"> Adresszeile Erfassungsfeld</param>
        /// <param name="_strasse"> Straße Erfassungsfeld</param>
        /// <param name="_hausnummer"> Hausnummer Erfassungsfeld</param>
        /// <param name="_ortzeile"> PLZ/Ort Erfassungsfeld</param>
        /// <param name="_plz"> PLZ Erfassungsfeld</param>
        /// <param name="_ort"> Ort Erfassungsfeld</param>
        private static void AddkooperatorsInfo(BT_ErfassungsfeldInfo _eltern, BT_Partner _partner, string _name, string _adressezeile, string _strasse, string _hausnummer, string _ortzeile, string _plz, string _ort)
        {
            // Creates a name field and two row fields, StrasseHausnummer and PlzOrt, which hold
            // their parts as children. All fields are created even without a partner, so both
            // blocks have the same fields whether or not a cooperator exists.
            var kooperator_name = BT_ErfassungsfeldFabrik.InfoString(_name, "Name");
            if (_partner != null)
            {
                // Name and Namenszusatz3 are shown together. SetKooperatorName splits them again
                // at the Name length limit.
                kooperator_name.Wert = _partner.Name + _partner.Namenszusatz3;
            }

            _eltern.Add(kooperator_name);

            var adresszeile = BT_ErfassungsfeldFabrik.InfoString(_adressezeile, "Straße Nr.");
            adresszeile.Typ = BT_Typ.StrasseHausnummer;
            _eltern.Add(adresszeile);

            var kooperator_strasse = BT_ErfassungsfeldFabrik.InfoString(_strasse, "Straße");
            adresszeile.Add(kooperator_strasse);

            var kooperator_hausnummer = BT_ErfassungsfeldFabrik.InfoString(_hausnummer, "Hausnummer");
            adresszeile.Add(kooperator_hausnummer);

            var ortzeile = BT_ErfassungsfeldFabrik.InfoString(_ortzeile, "PLZ Ort");
            ortzeile.Typ = BT_Typ.PlzOrt;
            _eltern.Add(ortzeile);

            var kooperator_plz = BT_ErfassungsfeldFabrik.InfoString(_plz, "PLZ");
            ortzeile.Add(kooperator_plz);

            var kooperator_ort = BT_ErfassungsfeldFabrik.InfoString(_ort, "Ort");
            ortzeile.Add(kooperator_ort);

            // Without a partner the address fields stay empty.
            if (_partner == null)
            {
                return;
            }

            // Only the first address entry is shown. The cooperator setters also write to the
            // first entry, unlike the broker setters, which use the last.
            var kooperator_anschrift = _partner.Anschrift.FirstOrDefault();
            if (kooperator_anschrift != null)
            {
                kooperator_strasse.Wert = kooperator_anschrift.Strasse;
                kooperator_hausnummer.Wert = kooperator_anschrift.Hausnummer;
                kooperator_plz.Wert = kooperator_anschrift.Postleitzahl;
                kooperator_ort.Wert = kooperator_anschrift.Ort;
            }
        }

        /// <summary>
        /// Setzt die Werte für den Vermittler.
        /// </summary>
        /// <param name="_allg">Allgemeine Daten.</param>
        /// <param name="_infos">Alle Daten des Vermittlers.</param>
        public static void SetWertVermittler(this BT_BasisOF _allg, BT_ErfassungsfeldInfo _infos)
        {
            // Routes each child group to its setter through IstInGruppe. Because of the else-if
            // chain, a field that matches several groups is handled only by the first match, and
            // fields that match no group are skipped.
            foreach (var efi in _infos.KindInfos)
            {
                if (efi.IstInGruppe("GruppeVermittlerAdresse"))
                {
                    _allg.SetWertVermittlerAdresse(efi);
                }
                else if (efi.IstInGruppe("GruppeAgenturDaten"))
                {
                    _allg.SetWertAgenturDaten(efi);
                }
                else if (efi.IstInGruppe("GruppeAbweichendeProvisionsverteiler"))
                {
                    _allg.SetWertAbweichendeProvisionsverteiler(efi);
                }
                else if (efi.IstInGruppe("GruppeSonstiges"))
                {
                    _allg.SetWertFirmenlogoPfad(efi);
                }
                else if (efi.IstInGruppe("GruppeKooperation"))
                {
                    _allg.SetWertKooperation(efi);
                }
                else if (efi.IstInGruppe("GruppeAntragsbegleitschein"))
                {
                    _allg.SetWertAntragsbegleitschein(efi);
                }
            }
        }

        /// <summary>
        /// Übernimmt die Werte des Vermittleradresse.
        /// </summary>
        /// <param name="_allg">Allgemeine Daten.</param>
        /// <param name="_infos">Alle Informationen.</param>
        public static void SetWertVermittlerAdresse(this BT_BasisOF _allg, BT_ErfassungsfeldInfo _infos)
        {
            // Nothing is written when VermittlerdatenÜbernehmenJn refuses. The caller gets no
            // signal about this.
            if (VermittlerdatenÜbernehmenJn(_allg))
            {
                BT_Partner aktVermittler = _allg.AktuellerVermittler();
                var aktuelleVermittlerPerson = aktVermittler as BT_Person;

                // The person cast below is null for a legal entity, so person-only fields (title,
                // first name, combined salutation and title) are ignored for such a broker.
                foreach (var efi in _infos.KindInfos)
                {
                    if (efi == null)
                    {
                        continue;
                    }

                    // Accepts both composite rows (AnredeTitel, StrasseHausnummer, LandPlzOrt) and
                    // single fields with the inner keys, so both layouts are saved.
                    switch (efi.Schluessel)
                    {
                        case "AnredeTitel":
                            SetAnredeTitelVermittler(efi, aktuelleVermittlerPerson);
                            break;
                        case "Anrede":
                            // The salutation alone is set on any partner type, while the combined
                            // AnredeTitel row passes the person cast and so does nothing for a
                            // legal entity.
                            SetAnredeVermittler(efi, aktVermittler);
                            break;
                        case "Titel":
                            SetTitelVermittler(efi, aktuelleVermittlerPerson);
                            break;
                        case "Vorname":
                            SetVornameVermittler(efi, aktuelleVermittlerPerson);
                            break;
                        case "Name":
                            SetNameVermittler(efi, aktVermittler);
                            break;
                        case "NameZusatz1":
                            SetNamenszusatz1Vermittler(efi, aktVermittler);
                            break;
                        case "NameZusatz2":
                            SetNamenszusatz2Vermittler(efi, aktVermittler);
                            break;
                        case "VermittlerAnsprechpartner":
                            SetAnsprechpartnerVermittler(efi, aktVermittler, _allg.Daten);
                            break;
                        case "ZeileTelefontypnummer1":
                            SetTelefon1Vermittler(efi, aktVermittler);
                            break;
                        case "ZeileTelefontypnummer2":
                            SetTelefon2Vermittler(efi, aktVermittler);
                            break;
                        case "Fax":
                            SetFaxnummerVermittler(efi, aktVermittler);
                            break;
                        case "Email":
                            // Missing process data yield an empty module name, so the KSP rule in
                            // SetEmailVermittler does not apply then.
                            SetEmailVermittler(efi, aktVermittler, _allg.Daten != null ? _allg.Daten.Modulname : string.Empty);
                            break;
                        case "RechtsForm":
                            // Changing the legal form can replace the broker partner with a clone
                            // of the other type. Both references are therefore fetched again, and
                            // fields later in the list go to the new partner, while fields earlier
                            // in the list were written to the old one before it was cloned.
                            SetRechtsformVermittler(efi, aktVermittler, _allg);
                            aktVermittler = _allg.AktuellerVermittler();
                            aktuelleVermittlerPerson = aktVermittler as BT_Person;
                            break;
                        case "StrasseHausnummer":
                            SetStraßeHausnummerVermittler(efi, aktVermittler);
                            break;
                        case "Strasse":
                            SetStraßeVermittler(efi, aktVermittler);
                            break;
                        case "Hausnummer":
                            SetHausnummerVermittler(efi, aktVermittler);
                            break;
                        case "LandPlzOrt":
                            SetLandPlzOrtVermittler(efi, aktVermittler);
                            break;
                        case "Laenderkuerzel":
                            SetLandVermittler(efi, aktVermittler);
                            break;
                        case "PLZ":
                            SetPlzVermittler(efi, aktVermittler);
                            break;
                        case "Ort":
                            SetOrtVermittler(efi, aktVermittler);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Methode zum Speichern der Agenturdaten
        /// </summary>
        /// <param name="_allg">Geschäftsvorgang</param>
        /// <param name="_infos">AgenturDaten</param>
        public static void SetWertAgenturDaten(this BT_BasisOF _allg, BT_ErfassungsfeldInfo _infos)
        {
            // Runs before the permission check, so SetzeKennung is reached for every
            // 'Benutzerkennung' field whatever VermittlerdatenÜbernehmenJn returns.
            foreach (var info in _infos.KindInfos.Where(info => info.Schluessel == "Benutzerkennung"))
            {
                SetBenutzerkennungVermittler(info, _allg);
            }

            // auch wenn der Vermittler gesperrt ist, sollen die Benutzerkennung gesetzt werden können.
            if (VermittlerdatenÜbernehmenJn(_allg))
            {
                // GetVermittler may append a broker record. The record returned here is shared by
                // all the field setters below.
                var vermittler = GetVermittler(_allg);
                foreach (var efi in _infos.KindInfos)
                {
                    switch (efi.Schluessel)
                    {
                        case "Abschluss":
                            // Once the technical data contain a 'GeaendertAbschlussstelle' entry,
                            // the closing, inkasso and care offices are left unchanged. The
                            // evaluator, employee number, status and own agency are still written.
                            if (_allg.TechnischeDaten.HatEintragMitSchluessel("GeaendertAbschlussstelle"))
                            {
                                break;
                            }

                            SetAbschlussstelleVermittler(efi, vermittler);

                            break;
                        case "Inkasso":
                            if (_allg.TechnischeDaten.HatEintragMitSchluessel("GeaendertAbschlussstelle"))
                            {
                                break;
                            }

                            SetInkassostelleVermittler(efi, vermittler);
                            break;
                        case "Betreuung":
                            if (_allg.TechnischeDaten.HatEintragMitSchluessel("GeaendertAbschlussstelle"))
                            {
                                break;
                            }

                            SetBetreuungsstelleVermittler(efi, vermittler);
                            break;
                        case "Auswerter":
                            SetAuswerterVermittler(efi, vermittler);
                            break;
                        case "Verkaeufer":
                            SetMitarbeiterBueronummerVermittler(efi, vermittler);
                            break;
                        case "VermittlerStatus":
                            SetVermittlerstatus(efi, vermittler, _allg);
                            break;
                        case "EigeneAgentur":
                            SetEigeneAgenturVermittler(efi, vermittler);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Übernimmt Anrede und Titel des Vermittler}s.
        /// </summary>
        /// <param name="_efiString">Einzelinformationen</param>
        /// <param name="_partner">Personendatenmanager</param>
        private static void SetAnredeTitelVermittler(BT_ErfassungsfeldInfo _efiString, BT_Person _partner)
        {
            // Handles only Anrede and Titel children; null children and other keys are ignored. A
            // null person makes both setters do nothing.
            foreach (var efi in _efiString.KindInfos)
            {
                if (efi == null)
                {
                    continue;
                }

                switch (efi.Schluessel)
                {
                    case "Anrede":
                        SetAnredeVermittler(efi, _partner);
                        break;
                    case "Titel":
                        SetTitelVermittler(efi, _partner);
                        break;
                }
            }
        }

        /// <summary>
        /// Übernimmt die Anrede des Vermittler}s.
        /// </summary>
        /// <param name="_efiString">Einzelinformationen</param>
        /// <param name="_partner">Personendatenmanager</param>
        private static void SetAnredeVermittler(BT_ErfassungsfeldInfo _efiString, BT_Partner _partner)
        {
            if (_partner != null)
            {
                // The raw text is passed on without a length cut; the conversion is left to
                // SetAnrede.
                string anredeText = _efiString.WertText();

                _partner.SetAnrede(anredeText);
            }
        }

        /// <summary>
        /// Übernimmt den Titel des Vermittler}s.
        /// </summary>
        /// <param name="_efiString">Einzelinformationen</param>
        /// <param name="_person">Personendatenmanager</param>
        private static void SetTitelVermittler(BT_ErfassungsfeldInfo _efiString, BT_Person _person)
        {
            if (_person != null)
            {
                // The text is cut to the Titel length limit of BT_Person before it is stored.
                string titel = _efiString.WertText().TextKuerzen(System.Convert.ToInt32(BT_Basis.GetMaxFeldlaenge("Titel", typeof(BT_Person))));
                _person.Titel = titel;
            }
        }

        /// <summary>
        /// Übernimmt den Vornamen des Vermittler}s.
        /// </summary>
        /// <param name="_efiString">Einzelinformationen</param>
        /// <param name="_person">Personendatenmanager</param>
        private static void SetVornameVermittler(BT_ErfassungsfeldInfo _efiString, BT_Person _person)
        {
            if (_person != null)
            {
                // The text is cut to the Vorname length limit of BT_Person.
                string vorname = _efiString.WertText().TextKuerzen(BT_Basis.GetMaxFeldlaenge("Vorname", typeof(BT_Person)));
                _person.Vorname = vorname;
            }
        }

        /// <summary>
        /// Übernimmt den Name des Vermittler}s.
        /// </summary>
        /// <param name="_efiString">Einzelinformationen</param>
        /// <param name="_partner">Personendatenmanager</param>
        private static void SetNameVermittler(BT_ErfassungsfeldInfo _efiString, BT_Partner _partner)
        {
            if (_partner != null)
            {
                // The text is cut to the sum of the Name and Namenszusatz3 limits, then split at
                // the Name limit. Example with limits 30 and 10: a 45-character input is cut to
                // 40, Name gets characters 0 to 29 and Namenszusatz3 gets the remaining 10. A
                // 20-character input goes wholly into Name.
                string name = _efiString.WertText().TextKuerzen(System.Convert.ToInt32(BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Person))) + System.Convert.ToInt32(BT_Basis.GetMaxFeldlaenge("Namenszusatz3", typeof(BT_Person))));
                int maximaleLaenge = System.Convert.ToInt32(BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Person)));
                if (name.Count() > maximaleLaenge)
                {
                    _partner.Name = name.Substring(0, maximaleLaenge);
                    _partner.Namenszusatz3 = name.Substring(maximaleLaenge);
                }
                else
                {
                    _partner.Name = name;
                    // Namenszusatz3 is cleared to null here, while SetKooperatorName clears it to
                    // an empty string.
                    _partner.Namenszusatz3 = null;
                }
            }
        }

        /// <summary>
        /// Übernimmt den Namenszusatz1 des Vermittler}s.
        /// </summary>
        /// <param name="_efiString">Einzelinformationen</param>
        /// <param name="_partner">Personendatenmanager</param>
        private static void SetNamenszusatz1Vermittler(BT_ErfassungsfeldInfo _efiString, BT_Partner _partner)
        {
            if (_partner != null)
            {
                // The text is cut to the Namenszusatz1 limit of BT_Partner. Namenszusatz2 below
                // follows the same rule with its own limit.
                string nz1 = _efiString.WertText().TextKuerzen(BT_Basis.GetMaxFeldlaenge("Namenszusatz1", typeof(BT_Partner)));
                _partner.Namenszusatz1 = nz1;
            }
        }

        /// <summary>
        /// Übernimmt den Namenszusatz2 des Vermittler}s.
        /// </summary>
        /// <param name="_efiString">Einzelinformationen</param>
        /// <param name="_partner">Personendatenmanager</param>
        private static void SetNamenszusatz2Vermittler(BT_ErfassungsfeldInfo _efiString, BT_Partner _partner)
        {
            if (_partner != null)
            {
                string nz2 = _efiString.WertText().TextKuerzen(BT_Basis.GetMaxFeldlaenge("Namenszusatz2", typeof(BT_Partner)));
                _partner.Namenszusatz2 = nz2;
            }
        }

        /// <summary>
        /// Übernimmt den Ansprechpartner des Vermittler}s.
        /// </summary>
        /// <param name="_efiString">Einzelinformationen</param>
        /// <param name="_partner">Personendatenmanager</param>
        /// <param name="_daten">Geschäftsvorgang</param>
        private static void SetAnsprechpartnerVermittler(BT_ErfassungsfeldInfo _efiString, BT_Partner _partner, BT_Geschaeftsvorgang _daten)
        {
            // Only legal entities have a contact person; for any other partner type the field is
            // ignored.
            var juristischePerson = _partner as BT_JuristischePerson;
            if (juristischePerson != null)
            {
                var ansprechpartnerName = _efiString.WertText();
                var ansprechpartner = _daten.GetAnsprechpartner(_partner.PartnerID).FirstOrDefault();
                // A contact person is created only when none exists and the name is not blank. If
                // one already exists, a blank name is still written to it.
                if (ansprechpartner == null && !string.IsNullOrWhiteSpace(ansprechpartnerName))
                {
                    ansprechpartner = new BT_Person();
                    _daten.SetAnsprechpartner(juristischePerson, ansprechpartner);
                }

                // The name is cut to the Name limit of BT_Partner before SetAnsprechpartnerName
                // stores it for the legal entity.
                string ergebnis = ansprechpartnerName.TextKuerzen(BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Partner)));
                _daten.SetAnsprechpartnerName(juristischePerson, ergebnis);
            }
        }

        /// <summary>
        /// Übernimmt Telefonverbindung 1
        /// </summary>
        /// <param name="_efiString">Erfassungsfeld</param>
        /// <param name="_partner">Partner</param>
        private static void SetTelefon1Vermittler(BT_ErfassungsfeldInfo _efiString, BT_Partner _partner)
        {
            if (_partner != null)
            {
                // Connection 0 is reused when it exists. A new TelefonnummerPrivat_10 connection
                // is appended only if some child of the row is not blank, so an empty row adds
                // nothing.
                var telefonverbindung = _partner.GetTelefonverbindung(0);

                if (telefonverbindung == null && _efiString.KindInfos.Any(_efi => !string.IsNullOrWhiteSpace(_efi.WertText())))
                {
                    telefonverbindung = new BT_Kommunikationsverbindung() { ArtID = BT_ST_Kommunikationstyp.TelefonnummerPrivat_10 };
                    _partner.Kommunikationsverbindung.Add(telefonverbindung);
                }

                if (telefonverbindung != null)
                {
                    // The type chosen in the row can replace the default TelefonnummerPrivat_10
                    // type given to a new connection.
                    SetTelefonverbindung(_efiString, telefonverbindung);
                }
            }
        }

        /// <summary>
        /// Übernimmt Telefonverbindung 2
        /// </summary>
        /// <param name="_efiString">Erfassungsfeld</param>
        /// <param name="_partner">Partner</param>
        private static void SetTelefon2Vermittler(BT_ErfassungsfeldInfo _efiString, BT_Partner _partner)
        {
            if (_partner != null)
            {
                var telefonverbindung = _partner.GetTelefonverbindung(1);

                if (telefonverbindung == null && _efiString.KindInfos.Any(_efi => !string.IsNullOrWhiteSpace(_efi.WertText())))
                {
                    telefonverbindung = new BT_Kommunikationsverbindung() { ArtID = BT_ST_Kommunikationstyp.TelefonnummerPrivat_10 };
                    // With no connections yet, a blank TelefonnummerPrivat_10 entry is appended
                    // first, which makes the new connection the second entry in the list. Example:
                    // no connections and row 2 filled gives the list [blank entry, new
                    // connection].
                    if (!_partner.Kommunikationsverbindung.Any())
                    {
                        _partner.Kommunikationsverbindung.Add(new BT_Kommunikationsverbindung() { ArtID = BT_ST_Kommunikationstyp.TelefonnummerPrivat_10 });
                    }

                    _partner.Kommunikationsverbindung.Add(telefonverbindung);
                }

                if (telefonverbindung != null)
                {
                    SetTelefonverbindung(_efiString, telefonverbindung);
                }
            }
        }

        /// <summary>
        /// Methode zum Setzen der Telefonverbindug
        /// </summary>
        /// <param name="_efiString">Zeilen Erfassungsfeld</param>
        /// <param name="_telefon">Telefon/ KV</param>
        private static void SetTelefonverbindung(BT_ErfassungsfeldInfo _efiString, BT_Kommunikationsverbindung _telefon)
        {
            // Reads back the 'Auswahl' and 'Telefon' children built by
            // GetVermittlerdatenErfassungsfelder. An empty type keeps the current ArtID, and a
            // null number keeps the current address, while an empty-string number overwrites it.
            var auswahl = _efiString.KindInfos.FirstOrDefault(k => k.Schluessel == "Auswahl");
            if (auswahl != null)
            {
                string kommunikationsTyp = auswahl.WertText();
                if (!string.IsNullOrEmpty(kommunikationsTyp))
                {
                    // The type text is converted by GetEnumAusText into BT_ST_Kommunikationstyp.
                    _telefon.ArtID = kommunikationsTyp.GetEnumAusText<BT_ST_Kommunikationstyp>();
                }
            }

            var info = _efiString.KindInfos.FirstOrDefault(k => k.Schluessel == "Telefon");
            if (info != null)
            {
                string telefon = info.WertText();
                if (telefon != null)
                {
                    _telefon.Kommunikationsadresse = telefon;
                }
            }
        }

        /// <summary>
        /// Übernimmt die Faxnummer
        /// </summary>
        /// <param name="_efiString">Einzelinformationen</param>
        /// <param name="_partner">Personendatenmanager</param>
        private static void SetFaxnummerVermittler(BT_ErfassungsfeldInfo _efiString, BT_Partner _partner)
        {
            if (_partner != null)
            {
                // The text is cut to the Kommunikationsadresse limit and handed to SetFax.
                string faxnummer = _efiString.WertText().TextKuerzen(BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung)));
                _partner.SetFax(faxnummer);
            }
        }

        /// <summary>
        /// Übernimmt die E-MailAdresse
        /// </summary>
        /// <param name="_efiString">Einzelinformationen</param>
        /// <param name="_partner">Personendatenmanager</param>
        /// <param name="_modulname">Aktuelles Modul</param>
        private static void SetEmailVermittler(BT_ErfassungsfeldInfo _efiString, BT_Partner _partner, string _modulname)
        {
            if (_partner != null)
            {
                var eMail = _efiString.WertText();

                // Im KSP die E-Mail des Vermittlers nicht überschreiben, wenn bereits eine vorhanden ist
                if (!string.IsNullOrEmpty(_partner.EMail()))
                {
                    if (_modulname == Modul.KSP.ToString())
                    {
                        return;
                    }
                }

                // Outside KSP, or when the partner has no address yet, the shortened text is
                // passed to SetEMail, even when it is empty.
                string email = eMail.TextKuerzen(BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung)));
                _partner.SetEMail(email);
            }
        }

        /// <summary>
        /// Übernimmt Straße und Hausnummer
        /// </summary>
        /// <param name="_efiString">Einzelinformationen</param>
        /// <param name="_partner">Personendatenmanager</param>
        private static void SetStraßeHausnummerVermittler(BT_ErfassungsfeldInfo _efiString, BT_Partner _partner)
        {
            // Only Strasse and Hausnummer children are used, and both go to the broker's last
            // address entry.
            foreach (var efi in _efiString.KindInfos)
            {
                switch (efi.Schluessel)
                {
                    case "Strasse":
                        SetStraßeVermittler(efi, _partner);
                        break;
                    case "Hausnummer":
                        SetHausnummerVermittler(efi, _partner);
                        break;
                }
            }
        }

        /// <summary>
        /// Setzt die Straße
        /// </summary>
        /// <param name="_efiString">Erfassungsfeld</param>
        /// <param name="_partner">partner</param>
        private static void SetStraßeVermittler(BT_ErfassungsfeldInfo _efiString, BT_Partner _partner)
        {
            // Writes to the last address entry, adding a blank one if the partner has none. A null
            // partner is ignored.
            var anschrift = GetLetzteVermittlerAnschrift(_partner);
            if (anschrift != null)
            {
                // The street is cut to the Strasse limit of BT_Adresse.
                string strasse = _efiString.WertText().TextKuerzen(BT_Basis.GetMaxFeldlaenge("Strasse", typeof(BT_Adresse)));
                anschrift.Strasse = strasse;
            }
        }

        /// <summary>
        /// Setzt die Hausnummer
        /// </summary>
        /// <param name="_efiString">Erfassungsfeld</param>
        /// <param name="_partner">partner</param>
        private static void SetHausnummerVermittler(BT_ErfassungsfeldInfo _efiString, BT_Partner _partner)
        {
            var anschrift = GetLetzteVermittlerAnschrift(_partner);
            if (anschrift != null)
            {
                // The house number is cut to the Hausnummer limit of BT_Adresse.
                string hausnummer = _efiString.WertText().TextKuerzen(BT_Basis.GetMaxFeldlaenge("Hausnummer", typeof(BT_Adresse)));
                anschrift.Hausnummer = hausnummer;
            }
        }

        /// <summary>
        /// Übernimmt Land PLZ Ort
        /// </summary>
        /// <param name="_efiString">Einzelinformationen</param>
        /// <param name="_partner">Personendatenmanager</param>
        private static void SetLandPlzOrtVermittler(BT_ErfassungsfeldInfo _efiString, BT_Partner _partner)
        {
            // Only Laenderkuerzel, PLZ and Ort children are used, and all three go to the last
            // address entry.
            foreach (var efi in _efiString.KindInfos)
            {
                switch (efi.Schluessel)
                {
                    case "Laenderkuerzel":
                        SetLandVermittler(efi, _partner);
                        break;
                    case "PLZ":
                        SetPlzVermittler(efi, _partner);
                        break;
                    case "Ort":
                        SetOrtVermittler(efi, _partner);
                        break;
                }
            }
        }

        /// <summary>
        /// Setzt das Land
        /// </summary>
        /// <param name="_efiString">Erfassungsfeld</param>
        /// <param name="_partner">partner</param>
        private static void SetLandVermittler(BT_ErfassungsfeldInfo _efiString, BT_Partner _partner)
        {
            var anschrift = GetLetzteVermittlerAnschrift(_partner);
            if (anschrift != null)
            {
                string landkrz = _efiString.WertText();
                // The country is converted from its short code by LaenderKuerzelToEnum, with no
                // length cut.
                anschrift.Land = BT_LandInfo.LaenderKuerzelToEnum(landkrz);
            }
        }

        /// <summary>
        /// Setzt die PLZ
        /// </summary>
        /// <param name="_efiString">Erfassungsfeld</param>
        /// <param name="_partner">partner</param>
        private static void SetPlzVermittler(BT_ErfassungsfeldInfo _efiString, BT_Partner _partner)
        {
            var anschrift = GetLetzteVermittlerAnschrift(_partner);
            if (anschrift != null)
            {
                // The postcode is cut to the Postleitzahl limit of BT_Adresse; the city below is
                // cut to the Ort limit.
                string plz = _efiString.WertText().TextKuerzen(BT_Basis.GetMaxFeldlaenge("Postleitzahl", typeof(BT_Adresse)));
                anschrift.Postleitzahl = plz;
            }
        }

        /// <summary>
        /// Setzt den Ort
        /// </summary>
        /// <param name="_efiString">Erfassungsfeld</param>
        /// <param name="_partner">partner</param>
        private static void SetOrtVermittler(BT_ErfassungsfeldInfo _efiString, BT_Partner _partner)
        {
            var anschrift = GetLetzteVermittlerAnschrift(_partner);
            if (anschrift != null)
            {
                string ort = _efiString.WertText().TextKuerzen(BT_Basis.GetMaxFeldlaenge("Ort", typeof(BT_Adresse)));
                anschrift.Ort = ort;
            }
        }

        /// <summary>
        /// Setzt die Abschlussstelle des Vermittlers.
        /// NUR WENN UNTER BENUTZERVERWALTUNG ERLAUBT.
        /// </summary>
        /// <param name="_efiString">Efi mit Informationen</param>
        /// <param name="_vermittler">Der Vermittler</param>
        private static void SetAbschlussstelleVermittler(BT_ErfassungsfeldInfo _efiString, BT_Vermittler _vermittler)
        {
            if (_vermittler != null)
            {
                // The text is cut to the VermittlernummerVU limit first and then stripped of every
                // blank, so a value at the limit can end up shorter. Example: '12 34 56' becomes
                // '123456'.
                var vermittlernummerVU = _efiString.WertText().TextKuerzen(BT_Basis.GetMaxFeldlaenge("VermittlernummerVU", typeof(BT_Vermittler)));
                if (!string.IsNullOrEmpty(vermittlernummerVU) && vermittlernummerVU.Contains(" "))
                {
                    vermittlernummerVU = vermittlernummerVU.Replace(" ", "");
                }

                _vermittler.VermittlernummerVU = vermittlernummerVU;
            }
        }

        /// <summary>
        /// Setzt die Inkassostelle des Vermittlers.
        /// NUR WENN UNTER BENUTZERVERWALTUNG ERLAUBT.
        /// </summary>
        /// <param name="_efiString">Efi mit Informationen</param>
        /// <param name="_vermittler">Der Vermittler</param>
        private static void SetInkassostelleVermittler(BT_ErfassungsfeldInfo _efiString, BT_Vermittler _vermittler)
        {
            if (_vermittler != null)
            {
                // Same as the closing office: cut to the Inkasso limit of BT_Niederlassungsdaten,
                // blanks removed, then stored through SetInkassostelle.
                var inkassostelle = _efiString.WertText().TextKuerzen(BT_Basis.GetMaxFeldlaenge("Inkasso", typeof(BT_Niederlassungsdaten)));
                if (!string.IsNullOrEmpty(inkassostelle) && inkassostelle.Contains(" "))
                {
                    inkassostelle = inkassostelle.Replace(" ", "");
                }

                _vermittler.SetInkassostelle(inkassostelle);
            }
        }

        /// <summary>
        /// Setzt die Betreuungsstelle des Vermittlers.
        /// NUR WENN UNTER BENUTZERVERWALTUNG ERLAUBT.
        /// </summary>
        /// <param name="_efiString">Efi mit Informationen</param>
        /// <param name="_vermittler">Der Vermittler</param>
        private static void SetBetreuungsstelleVermittler(BT_ErfassungsfeldInfo _efiString, BT_Vermittler _vermittler)
        {
            if (_vermittler != null)
            {
                // Cut to the Betreuung limit, blanks removed, then stored through
                // SetBetreuungsstelle.
                var betreuungsstelle = _efiString.WertText().TextKuerzen(BT_Basis.GetMaxFeldlaenge("Betreuung", typeof(BT_Niederlassungsdaten)));
                if (!string.IsNullOrEmpty(betreuungsstelle) && betreuungsstelle.Contains(" "))
                {
                    betreuungsstelle = betreuungsstelle.Replace(" ", "");
                }

                _vermittler.SetBetreuungsstelle(betreuungsstelle);
            }
        }

        /// <summary>
        /// Setzt den Auswerter des Vermittlers.
        /// NUR WENN UNTER BENUTZERVERWALTUNG ERLAUBT.
        /// </summary>
        /// <param name="_efiString">Efi mit Informationen</param>
        /// <param name="_vermittler">Der Vermittler</param>
        private static void SetAuswerterVermittler(BT_ErfassungsfeldInfo _efiString, BT_Vermittler _vermittler)
        {
            if (_vermittler != null)
            {
                // Passed on without a length cut or blank removal, unlike the office numbers.
                var auswerter = _efiString.WertText();
                _vermittler.SetAuswerter(auswerter);
            }
        }

        /// <summary>
        /// Setzt die Eigene Agentur im NV
        /// </summary>
        /// <param name="_efiString">Eigene Agentur Efi</param>
        /// <param name="_vermittler">Aktueller Vermittler</param>
        private static void SetEigeneAgenturVermittler(BT_ErfassungsfeldInfo _efiString, BT_Vermittler _vermittler)
        {
            if (_vermittler != null)
            {
                // Passed to SetEigeneAgentur as entered, without a length cut.
                var eigeneAgentur = _efiString.WertText();
                _vermittler.SetEigeneAgentur(eigeneAgentur);
            }
        }

        /// <summary>
        /// Setzt die Benutzerkennung des Vermittlers.
        /// NUR WENN UNTER BENUTZERVERWALTUNG ERLAUBT.
        /// </summary>
        /// <param name="_efiString">Efi mit Informationen</param>
        /// <param name="_allg">Allgemeine BL</param>
        private static void SetBenutzerkennungVermittler(BT_ErfassungsfeldInfo _efiString, BT_BasisOF _allg)
        {
            if (_allg != null)
            {
                // Handed to SetzeKennung on the BL object, not stored on the broker record.
                var benutzerKennung = _efiString.WertText();
                _allg.SetzeKennung(benutzerKennung);
            }
        }

        /// <summary>
        /// Setzt die Mitarbeiter Büronummer des Vermittlers.
        /// NUR WENN UNTER BENUTZERVERWALTUNG ERLAUBT.
        /// </summary>
        /// <param name="_efiString">Efi mit Informationen</param>
        /// <param name="_vermittler">Der Vermittler</param>
        private static void SetMitarbeiterBueronummerVermittler(BT_ErfassungsfeldInfo _efiString, BT_Vermittler _vermittler)
        {
            if (_vermittler != null)
            {
                // Cut to the VermittlernummerVM limit. Blanks are kept, unlike in the office
                // numbers.
                var resultat = _efiString.WertText().TextKuerzen(BT_Basis.GetMaxFeldlaenge("VermittlernummerVM", typeof(BT_Vermittler)));
                _vermittler.VermittlernummerVM = resultat;
            }
        }

        /// <summary>
        /// Setzt den Vermittlerstatus des Vermittler.
        /// </summary>
        /// <param name="_efiString">Efi mit Informationen</param>
        /// <param name="_vermittler">Der Vermittler</param>
        /// <param name="_allg">Allgemeine BL</param>
        private static void SetVermittlerstatus(BT_ErfassungsfeldInfo _efiString, BT_Vermittler _vermittler, BT_BasisOF _allg)
        {
            if (_vermittler != null)
            {
                string statustext = _efiString.WertText();
                // Blank text leaves Vertriebsweg unchanged. Any text that contains 'Makler'
                // (case-sensitive) sets Makler, and all other text sets Agentur. Example: 'Makler
                // (frei)' gives Makler, while 'makler' gives Agentur.
                if (!string.IsNullOrWhiteSpace(statustext))
                {
                    if (statustext.Contains("Makler"))
                    {
                        _vermittler.Vertriebsweg = BT_ST_Vertriebsweg.Makler;
                    }
                    else
                    {
                        _vermittler.Vertriebsweg = BT_ST_Vertriebsweg.Agentur;
                    }

                    // Only Agentur sets the Beratungsbogen flag, and only to true; this method
                    // never resets it.
                    if (_vermittler.Vertriebsweg == BT_ST_Vertriebsweg.Agentur)
                    {
                        if (_allg != null)
                        {
                            _allg.SetBeratungsbogenJN(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Setzt die Rechtsform des Vermittlers.
        /// NUR WENN UNTER BENUTZERVERWALTUNG ERLAUBT.
        /// </summary>
        /// <param name="_efiString">Efi mit Informationen</param>
        /// <param name="_aktuellerVermittler">Der aktuelle Vermittler</param>
        /// <param name="_allg">Allgemeine BL</param>
        private static void SetRechtsformVermittler(BT_ErfassungsfeldInfo _efiString, BT_Partner _aktuellerVermittler, BT_BasisOF _allg)
        {
            if (_aktuellerVermittler != null)
            {
                BT_ST_Rechtsform rechtsform;
                // The text is parsed case-insensitively into BT_ST_Rechtsform, and text that
                // cannot be parsed changes nothing. Enum.TryParse also accepts numeric strings.
                if (Enum.TryParse(_efiString.WertText(), true, out rechtsform))
                {
                    var aktuelleJuristischePerson = _aktuellerVermittler as BT_JuristischePerson;
                    var aktuelleVermittlerPerson = _aktuellerVermittler as BT_Person;
                    // Three cases: a legal entity keeps its type and gets the new form; a legal
                    // entity set to NatuerlichePerson_01 is swapped to a person; a person set to
                    // any other form is swapped to a legal entity, which then gets the form. A
                    // person set to NatuerlichePerson_01 stays unchanged.
                    if (rechtsform != BT_ST_Rechtsform.NatuerlichePerson_01 && aktuelleJuristischePerson != null)
                    {
                        aktuelleJuristischePerson.Rechtsform = rechtsform;
                    }
                    else if (rechtsform == BT_ST_Rechtsform.NatuerlichePerson_01 && aktuelleJuristischePerson != null)
                    {
                        _allg.SwitchVermittlerPerson();
                    }
                    else if (rechtsform != BT_ST_Rechtsform.NatuerlichePerson_01 && aktuelleVermittlerPerson != null)
                    {
                        _allg.SwitchVermittlerPerson();
                        // The swap replaces the partner, so the new legal entity is fetched before
                        // the form is set. The old reference points to the partner that was just
                        // removed.
                        aktuelleJuristischePerson = _allg.AktuellerVermittler() as BT_JuristischePerson;
                        if (aktuelleJuristischePerson != null)
                        {
                            aktuelleJuristischePerson.Rechtsform = rechtsform;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt die Provisionsverteiler in den NV.
        /// </summary>
        /// <param name="_allg">Allgemeine BL</param>
        /// <param name="_infos">Die Provisionsverteiler</param>
        public static void SetWertAbweichendeProvisionsverteiler(this BT_BasisOF _allg, BT_ErfassungsfeldInfo _infos)
        {
            if (VermittlerdatenÜbernehmenJn(_allg))
            {
                var vermittler = GetVermittler(_allg);
                if (vermittler != null)
                {
                    // Branch data are created even when every level field is empty, so a broker
                    // that had none gains an empty branch-data object.
                    if (vermittler.Niederlassungsdaten == null)
                    {
                        vermittler.Niederlassungsdaten = new BT_Niederlassungsdaten();
                    }

                    if (vermittler.Niederlassungsdaten.AbweichenderProvisionsverteiler == null)
                    {
                        // The distributor object is created only when at least one field holds a
                        // number. Clearing every level of an existing distributor therefore leaves
                        // it in place with an empty level list.
                        if (_infos.KindInfos.Any(efi => efi.WertZahl().HasValue))
                        {
                            vermittler.Niederlassungsdaten.AbweichenderProvisionsverteiler = new BT_Provisionsverteiler();
                        }
                    }

                    var provisionsverteiler = vermittler.Niederlassungsdaten.AbweichenderProvisionsverteiler;
                    if (provisionsverteiler != null)
                    {
                        foreach (var efi in _infos.KindInfos)
                        {
                            // WertZahl is null for an empty field, which removes that level in
                            // SetWertProvisionsEbene.
                            var zahl = efi.WertZahl();
                            switch (efi.Schluessel)
                            {
                                case "AbweichendeProvisionsverteiler0":
                                    SetWertProvisionsEbene(provisionsverteiler.ProvisionsEbene, "0", zahl);
                                    break;
                                case "AbweichendeProvisionsverteiler2":
                                    SetWertProvisionsEbene(provisionsverteiler.ProvisionsEbene, "2", zahl);
                                    break;
                                case "AbweichendeProvisionsverteiler3":
                                    SetWertProvisionsEbene(provisionsverteiler.ProvisionsEbene, "3", zahl);
                                    break;
                                case "AbweichendeProvisionsverteiler4":
                                    SetWertProvisionsEbene(provisionsverteiler.ProvisionsEbene, "4", zahl);
                                    break;
                                case "AbweichendeProvisionsverteiler5":
                                    SetWertProvisionsEbene(provisionsverteiler.ProvisionsEbene, "5", zahl);
                                    break;
                                case "AbweichendeProvisionsverteiler6":
                                    SetWertProvisionsEbene(provisionsverteiler.ProvisionsEbene, "6", zahl);
                                    break;
                                case "AbweichendeProvisionsverteiler8":
                                    SetWertProvisionsEbene(provisionsverteiler.ProvisionsEbene, "8", zahl);
                                    break;
                                case "AbweichendeProvisionsverteiler9":
                                    SetWertProvisionsEbene(provisionsverteiler.ProvisionsEbene, "9", zahl);
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Setzt eine konkreten Wert einer Provisionsebene.
        /// </summary>
        /// <param name="_peList"> The pe list.</param>
        /// <param name="_ebene"> The ebene.</param>
        /// <param name="_wert"> The wert.</param>
        private static void SetWertProvisionsEbene(List<BT_ProvisionsEbene> _peList, string _ebene, int? _wert)
        {
            if (_peList != null)
            {
                // Updates or adds the level when a value is given, and removes an existing entry
                // when none is given. Example: list [{'2',5}] with ('2', null) becomes empty, and
                // with ('3', 7) {'3',7} is added. Only the first matching entry is touched.
                var pe = _peList.FirstOrDefault(eben => eben.Ebene == _ebene);
                if (pe != null)
                {
                    if (_wert.HasValue)
                    {
                        pe.Wert = _wert;
                    }
                    else
                    {
                        _peList.Remove(pe);
                    }
                }
                else
                {
                    if (_wert.HasValue)
                    {
                        pe = new BT_ProvisionsEbene()
                        {
                            Ebene = _ebene,
                            Wert = _wert
                        };

                        _peList.Add(pe);
                    }
                }
            }
        }

        /// <summary>
        /// Liest den Pfad fürs Firmenlogo aus dem Erfassungsfeld.
        /// </summary>
        /// <param name="_allg"> The allg.</param>
        /// <param name="_infos"> The infos.</param>
        private static void SetWertFirmenlogoPfad(this BT_BasisOF _allg, BT_ErfassungsfeldInfo _infos)
        {
            if (VermittlerdatenÜbernehmenJn(_allg))
            {
                foreach (var efi in _infos.KindInfos)
                {
                    if (efi.Schluessel == "Firmenlogo")
                    {
                        var firmenlogo = efi.WertText();

                        // Uses the BL's AktuellerVermittler member. Branch data are created only
                        // for a non-blank path, while existing branch data take any value, so
                        // blank text clears a stored path.
                        if (_allg.AktuellerVermittler != null)
                        {
                            if (_allg.AktuellerVermittler.Niederlassungsdaten == null && !string.IsNullOrWhiteSpace(firmenlogo))
                            {
                                _allg.AktuellerVermittler.Niederlassungsdaten = new BT_Niederlassungsdaten();
                            }

                            if (_allg.AktuellerVermittler.Niederlassungsdaten != null)
                            {
                                _allg.AktuellerVermittler.Niederlassungsdaten.PartnerLogoPfad = firmenlogo;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Speicert Kooperation, d.h. die Anerkannten Kooperationspartner.
        /// </summary>
        /// <param name="_allg"> Allgemeine BL.</param>
        /// <param name="_infos"> Kooperationsdaten</param>
        private static void SetWertKooperation(this BT_BasisOF _allg, BT_ErfassungsfeldInfo _infos)
        {
            if (VermittlerdatenÜbernehmenJn(_allg))
            {
                // First ensures that a cooperator object exists for each block that has a filled
                // field, deciding by whether the field key contains '1' or '2'.
                var kooperator1 = _allg.AktuellerVermittler.GetKooperator1(_allg.Daten);
                if (kooperator1 == null)
                {
                    // Keys such as 'VermittlerKooperatorName1' and 'VermittlerKooperator1OrtZeile'
                    // both contain '1', so a value in any field of block 1 creates cooperator 1.
                    if (_infos.KindInfos.Any(k => k.HatWert() && k.Schluessel.Contains("1")))
                    {
                        kooperator1 = _allg.AktuellerVermittler.AddKooperator(_allg.Daten);
                    }
                }

                var kooperator2 = _allg.AktuellerVermittler.GetKooperator2(_allg.Daten);
                if (kooperator2 == null)
                {
                    if (_infos.KindInfos.Any(k => k.HatWert() && k.Schluessel.Contains("2")))
                    {
                        kooperator2 = _allg.AktuellerVermittler.AddKooperator(_allg.Daten);
                    }
                }
                else
                {
                    // An existing cooperator 2 whose block has no filled field is deleted from the
                    // process data through LoeschePartner.
                    if (!_infos.KindInfos.Any(k => k.HatWert() && k.Schluessel.Contains("2")))
                    {
                        _allg.Daten.LoeschePartner(kooperator2.PartnerID);
                    }
                }

                if (kooperator1 != null)
                {
                    // The same rule for cooperator 1: with no filled field in block 1, its partner
                    // is deleted from the process data.
                    if (!_infos.KindInfos.Any(k => k.HatWert() && k.Schluessel.Contains("1")))
                    {
                        _allg.Daten.LoeschePartner(kooperator1.PartnerID);
                    }
                }

                foreach (var efi in _infos.KindInfos)
                {
                    switch (efi.Schluessel)
                    {
                        case "VermittlerKooperatorName1":
                            SetKooperatorName(kooperator1, efi);
                            // A name that contains 'DLC' (case-sensitive) sets TAA.ErstelltVonNCC
                            // to true when the flag is null or false. Nothing here sets it back to
                            // false.
                            if ((efi.WertText() != null) && efi.WertText().Contains("DLC"))
                            {
                                if ((_allg.TAA != null) && ((_allg.TAA.ErstelltVonNCC == null) || (_allg.TAA.ErstelltVonNCC == false)))
                                {
                                    _allg.TAA.ErstelltVonNCC = true;
                                }
                            }

                            break;
                        case "VermittlerKooperatorName2":
                            SetKooperatorName(kooperator2, efi);
                            if ((efi.WertText() != null) && efi.WertText().Contains("DLC"))
                            {
                                if ((_allg.TAA != null) && ((_allg.TAA.ErstelltVonNCC == null) || (_allg.TAA.ErstelltVonNCC == false)))
                                {
                                    _allg.TAA.ErstelltVonNCC = true;
                                }
                            }

                            break;
                        case "VermittlerKooperator1AdresseZeile":
                            SetKooperatorAdresse(kooperator1, efi);
                            break;
                        case "VermittlerKooperator2AdresseZeile":
                            SetKooperatorAdresse(kooperator2, efi);
                            break;
                        case "VermittlerKooperator1OrtZeile":
                            SetKooperatorPlzOrt(kooperator1, efi);
                            break;
                        case "VermittlerKooperator2OrtZeile":
                            SetKooperatorPlzOrt(kooperator2, efi);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Setzt den Namen des Kooperators
        /// </summary>
        /// <param name="_kooperator"> Kooperator</param>
        /// <param name="_info"> Das Erfassungsfeld mit den Daten</param>
        private static void SetKooperatorName(BT_Partner _kooperator, BT_ErfassungsfeldInfo _info)
        {
            if (_kooperator == null)
            {
                return;
            }

            // Null text keeps the current name. Otherwise the same split as in SetNameVermittler
            // applies, but a short name clears Namenszusatz3 to an empty string instead of null.
            string nameKooperator = _info.WertText();
            if (nameKooperator != null)
            {
                string name = nameKooperator.TextKuerzen(System.Convert.ToInt32(BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Person))) + System.Convert.ToInt32(BT_Basis.GetMaxFeldlaenge("Namenszusatz3", typeof(BT_Person))));
                int maximaleLaenge = System.Convert.ToInt32(BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Person)));
                if (name.Count() > maximaleLaenge)
                {
                    _kooperator.Name = name.Substring(0, maximaleLaenge);
                    _kooperator.Namenszusatz3 = name.Substring(maximaleLaenge);
                }
                else
                {
                    _kooperator.Name = name;
                    _kooperator.Namenszusatz3 = string.Empty;
                }
            }
        }

        /// <summary>
        /// Speichert die Kooperatorenadresse, Straße und Hausnummer
        /// </summary>
        /// <param name="_kooperator"> Kooperator</param>
        /// <param name="_infos"> Alle KInder Erfassungsfelder</param>
        private static void SetKooperatorAdresse(BT_Partner _kooperator, BT_ErfassungsfeldInfo _infos)
        {
            if (_kooperator == null)
            {
                return;
            }

            // The inner keys are the same for both cooperators. The row key handled in
            // SetWertKooperation has already chosen the cooperator.
            foreach (var info in _infos.KindInfos)
            {
                if (info.Schluessel == "VermittlerKooperatorAdresse")
                {
                    SetKooperatorStrasse(_kooperator, info);
                }
                else if (info.Schluessel == "VermittlerKooperatorHausnummer")
                {
                    SetKooperatorHausnummer(_kooperator, info);
                }
            }
        }

        /// <summary>
        /// Setzt die Straße des Kooperators.
        /// </summary>
        /// <param name="_kooperator"> Kooperator</param>
        /// <param name="_info"> Das Erfassungsfeld</param>
        private static void SetKooperatorStrasse(BT_Partner _kooperator, BT_ErfassungsfeldInfo _info)
        {
            // Null text changes nothing. Without an address, a non-blank street creates the first
            // entry, defaulting to Deutschland_D. An existing first entry takes any non-null
            // value, even blank. No length cut is applied, unlike in the broker setters.
            string strasse = _info.WertText();
            if (strasse != null)
            {
                var anschrift = _kooperator.Anschrift.FirstOrDefault();
                if (anschrift == null && !string.IsNullOrWhiteSpace(strasse))
                {
                    anschrift = new BT_Partneranschrift
                    {
                        Land = BT_ST_Laenderkennzeichen.Deutschland_D,
                        Strasse = strasse
                    };
                    _kooperator.Anschrift.Add(anschrift);
                }
                else if (anschrift != null)
                {
                    anschrift.Strasse = strasse;
                }
            }
        }

        /// <summary>
        /// Setzt die Hausnummer des Kooperators.
        /// </summary>
        /// <param name="_kooperator"> Kooperator</param>
        /// <param name="_info"> Das Erfassungsfeld</param>
        private static void SetKooperatorHausnummer(BT_Partner _kooperator, BT_ErfassungsfeldInfo _info)
        {
            // Same rules as for the street, applied to the house number of the first address
            // entry.
            string nr = _info.WertText();
            if (nr != null)
            {
                var anschrift = _kooperator.Anschrift.FirstOrDefault();
                if (anschrift == null && !string.IsNullOrWhiteSpace(nr))
                {
                    anschrift = new BT_Partneranschrift
                    {
                        Land = BT_ST_Laenderkennzeichen.Deutschland_D,
                        Hausnummer = nr
                    };
                    _kooperator.Anschrift.Add(anschrift);
                }
                else if (anschrift != null)
                {
                    anschrift.Hausnummer = nr;
                }
            }
        }

        /// <summary>
        /// Sxetzt die Postleitzahl und den Ort des Kooperators.
        /// </summary>
        /// <param name="_kooperator"> Kooperator</param>
        /// <param name="_infos"> Alle KInder Erfassungsfelder</param>
        private static void SetKooperatorPlzOrt(BT_Partner _kooperator, BT_ErfassungsfeldInfo _infos)
        {
            if (_kooperator == null)
            {
                return;
            }

            // Only the shared postcode and city keys are handled; other children of the row are
            // ignored.
            foreach (var info in _infos.KindInfos)
            {
                if (info.Schluessel == "VermittlerKooperatorPlz")
                {
                    SetKooperatorPlz(_kooperator, info);
                }
                else if (info.Schluessel == "VermittlerKooperatorOrt")
                {
                    SetKooperatorOrt(_kooperator, info);
                }
            }
        }

        /// <summary>
        /// Setzt die Postleitzahl des Kooperators.
        /// </summary>
        /// <param name="_kooperator"> Kooperator</param>
        /// <param name="_info"> Das Erfassungsfeld</param>
        private static void SetKooperatorPlz(BT_Partner _kooperator, BT_ErfassungsfeldInfo _info)
        {
            // Same rules as for the street, applied to the postcode of the first address entry.
            string plz = _info.WertText();
            if (plz != null)
            {
                var anschrift = _kooperator.Anschrift.FirstOrDefault();
                if (anschrift == null && !string.IsNullOrWhiteSpace(plz))
                {
                    anschrift = new BT_Partneranschrift
                    {
                        Land = BT_ST_Laenderkennzeichen.Deutschland_D,
                        Postleitzahl = plz
                    };
                    _kooperator.Anschrift.Add(anschrift);
                }
                else if (anschrift != null)
                {
                    anschrift.Postleitzahl = plz;
                }
            }
        }

        /// <summary>
        /// Setzt den Ort
        /// </summary>
        /// <param name="_kooperator"> Kooperator</param>
        /// <param name="_info"> Das Erfassungsfeld</param>
        private static void SetKooperatorOrt(BT_Partner _kooperator, BT_ErfassungsfeldInfo _info)
        {
            // Same rules as for the street, applied to the city of the first address entry.
            string ort = _info.WertText();
            if (ort != null)
            {
                var anschrift = _kooperator.Anschrift.FirstOrDefault();
                if (anschrift == null && !string.IsNullOrWhiteSpace(ort))
                {
                    anschrift = new BT_Partneranschrift
                    {
                        Land = BT_ST_Laenderkennzeichen.Deutschland_D,
                        Ort = ort
                    };
                    _kooperator.Anschrift.Add(anschrift);
                }
                else if (anschrift != null)
                {
                    anschrift.Ort = ort;
                }
            }
        }

        /// <summary>
        /// Speichert die gepflegten Werte auch im Antragsbegleitschein
        /// </summary>
        /// <param name="_allg">Anwendungslogik</param>
        /// <param name="_infos">GruppeAntragsbegleitschein</param>
        private static void SetWertAntragsbegleitschein(this BT_BasisOF _allg, BT_ErfassungsfeldInfo _infos)
        {
            if (VermittlerdatenÜbernehmenJn(_allg))
            {
                // Missing branch data is created so that the certificate data can be stored.
                if (_allg.AktuellerVermittler.Niederlassungsdaten == null)
                {
                    _allg.AktuellerVermittler.Niederlassungsdaten = new BT_Niederlassungsdaten();
                }

                var nvgVermittler = _allg.AktuellerVermittler.Niederlassungsdaten;

                // The first entry of each kind is looked up once. Entries created in the switch
                // are kept in these variables, so later fields of the same kind reuse them instead
                // of adding another.
                var abScheinDirektion = nvgVermittler.Antragsbegleitschein
                        .FirstOrDefault(ab => ab.ArtID == BT_ST_BegleitscheinArt.Direktion);
                var abScheinOrg = nvgVermittler.Antragsbegleitschein
                        .FirstOrDefault(ab => ab.ArtID == BT_ST_BegleitscheinArt.Organisationsleiter);
                var abScheinFin = nvgVermittler.Antragsbegleitschein
                        .FirstOrDefault(ab => ab.ArtID == BT_ST_BegleitscheinArt.Finanzkaufmann);

                foreach (var efi in _infos.KindInfos)
                {
                    string efiSchluessel = efi.Schluessel;
                    switch (efiSchluessel)
                    {
                        case "VermittlerFGNameDirektion":
                            var direktionName = efi.WertText();
                            // An empty name leaves an existing name unchanged and creates no
                            // entry. The GP-number and rate fields, however, create the entry even
                            // when they are empty. Example: with only a GP number filled, a
                            // Direktion entry without a name is added.
                            if (string.IsNullOrEmpty(direktionName))
                            {
                                break;
                            }

                            if (abScheinDirektion == null)
                            {
                                abScheinDirektion = new BT_Antragsbegleitschein
                                {
                                    ArtID = BT_ST_BegleitscheinArt.Direktion
                                };
                                nvgVermittler.Antragsbegleitschein.Add(abScheinDirektion);
                            }

                            abScheinDirektion.Name = direktionName;
                            break;
                        case "VermittlerFGDirektionGPNummer":
                            var direktionGP = efi.WertText();

                            if (abScheinDirektion == null)
                            {
                                abScheinDirektion = new BT_Antragsbegleitschein
                                {
                                    ArtID = BT_ST_BegleitscheinArt.Direktion
                                };
                                nvgVermittler.Antragsbegleitschein.Add(abScheinDirektion);
                            }

                            abScheinDirektion.GPNummer = direktionGP;

                            break;
                        case "VermittlerFGDirektionProvisionssatz":
                            var direktionProv = efi.WertText();

                            if (abScheinDirektion == null)
                            {
                                abScheinDirektion = new BT_Antragsbegleitschein
                                {
                                    ArtID = BT_ST_BegleitscheinArt.Direktion
                                };
                                nvgVermittler.Antragsbegleitschein.Add(abScheinDirektion);
                            }

                            // Blank or non-integer text clears the rate. Example: '12' stores 12,
                            // while '12,5' or '12.5' stores null.
                            if (string.IsNullOrWhiteSpace(direktionProv))
                            {
                                abScheinDirektion.Provisionssatz = null;
                            }
                            else
                            {
                                int result;
                                if (int.TryParse(direktionProv, out result))
                                {
                                    abScheinDirektion.Provisionssatz = result;
                                }
                                else
                                {
                                    abScheinDirektion.Provisionssatz = null;
                                }
                            }

                            break;
                        case "VermittlerFGNameOrganisationsleiter":
                            var orgName = efi.WertText();

                            // Same rule as for the Direktion name: an empty value neither creates
                            // an entry nor clears an existing name.
                            if (string.IsNullOrEmpty(orgName))
                            {
                                break;
                            }

                            if (abScheinOrg == null)
                            {
                                abScheinOrg = new BT_Antragsbegleitschein
                                {
                                    ArtID = BT_ST_BegleitscheinArt.Organisationsleiter
                                };
                                nvgVermittler.Antragsbegleitschein.Add(abScheinOrg);
                            }

                            abScheinOrg.Name = orgName;

                            break;
                        case "VermittlerFGOrganisationsleiterGPNummer":
                            var orgGP = efi.WertText();

                            if (abScheinOrg == null)
                            {
                                abScheinOrg = new BT_Antragsbegleitschein
                                {
                                    ArtID = BT_ST_BegleitscheinArt.Organisationsleiter
                                };
                                nvgVermittler.Antragsbegleitschein.Add(abScheinOrg);
                            }

                            abScheinOrg.GPNummer = orgGP;
                            break;
                        case "VermittlerFGOrganisationsleiterProvisionssatz":
                            var orgProv = efi.WertText();

                            if (abScheinOrg == null)
                            {
                                abScheinOrg = new BT_Antragsbegleitschein
                                {
                                    ArtID = BT_ST_BegleitscheinArt.Organisationsleiter
                                };
                                nvgVermittler.Antragsbegleitschein.Add(abScheinOrg);
                            }

                            // Same parsing as the Direktion rate: an integer is stored, and
                            // anything else clears it.
                            if (string.IsNullOrWhiteSpace(orgProv))
                            {
                                abScheinOrg.Provisionssatz = null;
                            }
                            else
                            {
                                int result;
                                if (int.TryParse(orgProv, out result))
                                {
                                    abScheinOrg.Provisionssatz = result;
                                }
                                else
                                {
                                    abScheinOrg.Provisionssatz = null;
                                }
                            }

                            break;
                        case "VermittlerFGNameFinanzkaufmann":
                            var finName = efi.WertText();
                            // Same rule as for the other names: an empty value neither creates an
                            // entry nor clears an existing name.
                            if (string.IsNullOrEmpty(finName))
                            {
                                break;
                            }

                            if (abScheinFin == null)
                            {
                                abScheinFin = new BT_Antragsbegleitschein
                                {
                                    ArtID = BT_ST_BegleitscheinArt.Finanzkaufmann
                                };
                                nvgVermittler.Antragsbegleitschein.Add(abScheinFin);
                            }

                            abScheinFin.Name = finName;
                            break;
                        case "VermittlerFGFinanzkaufmannGPNummer":
                            var finGP = efi.WertText();

                            if (abScheinFin == null)
                            {
                                abScheinFin = new BT_Antragsbegleitschein
                                {
                                    ArtID = BT_ST_BegleitscheinArt.Finanzkaufmann
                                };
                                nvgVermittler.Antragsbegleitschein.Add(abScheinFin);
                            }

                            abScheinFin.GPNummer = finGP;

                            break;
                        case "VermittlerFGFinanzkaufmannProvisionssatz":
                            var finProv = efi.WertText();

                            if (abScheinFin == null)
                            {
                                abScheinFin = new BT_Antragsbegleitschein
                                {
                                    ArtID = BT_ST_BegleitscheinArt.Finanzkaufmann
                                };
                                nvgVermittler.Antragsbegleitschein.Add(abScheinFin);
                            }

                            // Same parsing as the other rates: an integer is stored, and blank or
                            // other text clears it.
                            if (string.IsNullOrWhiteSpace(finProv))
                            {
                                abScheinFin.Provisionssatz = null;
                            }
                            else
                            {
                                int result;
                                var isProv = int.TryParse(finProv, out result);
                                if (isProv)
                                {
                                    abScheinFin.Provisionssatz = result;
                                }
                                else
                                {
                                    abScheinFin.Provisionssatz = null;
                                }
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Prüft, ob Daten geschrieben werden dürfen, d.h. der Vermittler wird übernommen
        /// </summary>
        /// <param name="allg"> Allgemeine BL</param>
        /// <returns>Ja/Nein</returns>
        private static bool VermittlerdatenÜbernehmenJn(BT_BasisOF allg)
        {
            // Writing is allowed only when the process has no broker data of its own and the
            // closing office cannot be changed. If either check returns true, every gated setter
            // skips its work.
            if (allg.HatEigeneVermittlerdaten())
            {
                return false;
            }

            if (allg.IstAbschlussstelleAenderbar())
            {
                return false;
            }

            return true;
        }
    }
}
