/*
 * Builds the tree of entry-field descriptors for the "Dauerantrag auf Altersvorsorgezulage
 * (Ehegatte)" page of a life insurance application, bound to the first life product's allowance
 * pension data. GetZulagedauerantragfuerEhegatteErfassungsfeldInfo checks its inputs, creates one
 * top-level group with a required yes/no toggle, and then attaches the applicant group, an
 * optional income group for the contribution year, an optional partner group and one group per
 * assigned child. The applicant group comes from GetAntragstellerKundeErfassungsfeldInfo and the
 * income group from GetAngabenfuerdasBeitragsjahrErfassungsfeldInfo. Visibility and locking are
 * wired through conditions that refer to fields by their dotted keys, so those keys must stay in
 * step with the Schluessel values created here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Zendelio.Partner;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.AntragLebenOF
{
    public partial class BT_BLAntragLebenOF : BT_BLAntragLeben, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Dauerantrag bei Zulagenrentenversicherung für Ehegatte
        /// </summary>
        public List<BT_ErfassungsfeldInfo> GetZulagedauerantragfuerEhegatteErfassungsfeldInfo(BT_TAA _taa)
        {
            // Only the top-level group is ever added to this list; every other field hangs below
            // it through KindInfos, so the returned list has exactly one entry.
            List<BT_ErfassungsfeldInfo> returnList = new List<BT_ErfassungsfeldInfo>();
            BT_Person antragsteller = _taa.GetVersicherungsnehmerAlsPerson();

            if (antragsteller == null)
            {
                // The parameter name passed to the exception is "Versicherungsnummer", even though
                // the missing object is the policyholder.
                throw new ArgumentNullException("Versicherungsnummer", "Dauerzulagenantrag benötigt einen Versicherungsnehmer");
            }

            // The first life product is looked up twice. If there are no products, the result is
            // null and the check below throws.
            var zulagenAntragsteller = _taa.GetLebenProdukte().FirstOrDefault() != null ? _taa.GetLebenProdukte().FirstOrDefault().GetZulagenRenteHV() : null;

            if (zulagenAntragsteller == null)
            {
                throw new ArgumentNullException("Zulagenrente", "Dauerzulagenantrag benötigt Zulagenrentenversicherung für Ehegatte");
            }

            // The children are chosen from the allowance data of the applicant's product and
            // matched against the applicant's partner id. Their order fixes the group indexes used
            // further down.
            List<BT_Person> kinderAntragsteller = GetZugeordneteKinder(zulagenAntragsteller.ZulagenDaten, antragsteller.PartnerID, TAA);

            // This second allowance pension object is read through the TAA property rather than
            // the _taa parameter. It drives the eligibility checks for the income and partner
            // groups.
            BT_ZulagenRente zulagenKunde = TAA.GetLebenProdukte().FirstOrDefault().GetZulagenRenteHV();
            if (zulagenKunde == null)
            {
                throw new ArgumentNullException("Zulagenrente", "Dauerzulagenantrag benötigt Zulagenrentenversicherung für Kunde");
            }

            BT_ErfassungsfeldInfo seitenPunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeDauerantragEhegatte", "Dauerantrag auf Altersvorsorgezulage (Ehegatte)");
            returnList.Add(seitenPunkt);

            BT_ErfassungsfeldInfo<bool?> dauerAntragGewuenscht = BT_ErfassungsfeldFabrik.InfoBool("Dauerantraggewuenscht", "Dauerzulagenantrag ausfüllen");
            dauerAntragGewuenscht.PflichtFeld = true;

            // The toggle is bound to the allowance pension through GetWertZulagenrenteObj. Its key
            // "Dauerantraggewuenscht" is the one the final condition watches.
            dauerAntragGewuenscht.AddTo(seitenPunkt, zulagenAntragsteller, GetWertZulagenrenteObj);

            // The eligibility flag passed here comes from the applicant's allowance data, while
            // the block below tests the flag on zulagenKunde.
            seitenPunkt.KindInfos.Add(this.GetAntragstellerKundeErfassungsfeldInfo(antragsteller, zulagenAntragsteller.ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt));
 
            // The income group is built only for an explicit true; null and false both skip it.
            if (zulagenKunde.ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt == true)
            {
                BT_ErfassungsfeldInfo seitaVorjahr = this.GetAngabenfuerdasBeitragsjahrErfassungsfeldInfo("GruppeBeitragsjahr_Kunde", "Angaben über die Art und Höhe der maßgebenden Einnahmen", antragsteller);

                // If the applicant already has civil-servant pay, the income group starts out
                // hidden.
                if (antragsteller.GetBezuegealsBeamter() == true)
                {
                    seitaVorjahr.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }

                seitenPunkt.Add(seitaVorjahr);

                // The condition compares the customer group's civil-servant checkbox with false
                // and targets the income group key. The loop below then adds per-field
                // instructions to both of its branches.
                BT_BedingungGenerator bedingungInvisible = BT_BedingungFabrik.DelUnsichtbar("GruppeDauerantragsteller_Kunde.AusschliesslichBezuegealsBeamter", BT_Vergleich.Gleich, false, "GruppeBeitragsjahr_Kunde");

                foreach (var erfi in seitaVorjahr.KindInfos)
                {
                    // In the true branch (the checkbox is false), OFSperren is removed from every
                    // income field. In the false branch it is added, so the fields are locked
                    // whenever the checkbox is not false.
                    bedingungInvisible.AnweisungenTrue.Add(new BT_Anweisung("GruppeBeitragsjahr_Kunde." + erfi.Schluessel, BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.OFSperren));
                    bedingungInvisible.AnweisungenFalse.Add(new BT_Anweisung("GruppeBeitragsjahr_Kunde." + erfi.Schluessel, BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.OFSperren));
                }

                seitenPunkt.AddBedingung(bedingungInvisible);
            }

            BT_Person partner = TAA.GetVersicherungsnehmerAlsPerson();
            // The partner group is added only when a policyholder exists and the partner is not
            // directly eligible.
            if (partner != null && !zulagenKunde.IstPartnerUnmittelbarFoerderberechtigt())
            {
                seitenPunkt.Add(GetAntragstellerPartnerErfassungsfeldInfo(partner, true, zulagenAntragsteller, false));
            }

            for (int i = 0; i < kinderAntragsteller.Count(); i++)
            {
                // If either the last name or the first name is empty, the label shows the child's
                // position and birth date instead of the name.
                if (String.IsNullOrEmpty(kinderAntragsteller[i].Name) ||
                        String.IsNullOrEmpty(kinderAntragsteller[i].Vorname))
                {
                    // The key index is zero-based and the label is one-based. For example, the
                    // first child gets key "GruppeKinderanlage0" and label "Kinderzulage für 1.
                    // versichertes Kind Geb. …".
                    seitenPunkt.Add(GetKindZulageErfassungsfeldInfo("GruppeKinderanlage" + i, "Kinderzulage für " + (i + 1) + ". versichertes Kind Geb. " + kinderAntragsteller[i].Geburtsdatum_Datum, kinderAntragsteller[i], zulagenAntragsteller));
                }
                else
                {
                    seitenPunkt.Add(GetKindZulageErfassungsfeldInfo("GruppeKinderanlage" + i, "Kinderzulage für " + kinderAntragsteller[i].Vorname + " " + kinderAntragsteller[i].Name, kinderAntragsteller[i], zulagenAntragsteller));
                }
            }

            // Collects every key that the toggle controls: each direct child except the toggle
            // itself, plus dotted subfield keys for child and partner groups.
            List<string> listeuebergeordnert = new List<string>();

            foreach (var erf in seitenPunkt.KindInfos)
            {
                if (erf.Schluessel != "Dauerantraggewuenscht")
                {
                    listeuebergeordnert.Add(erf.Schluessel);

                    // This matches every key built as "GruppeKinderanlage" + i above, so each
                    // child group contributes four subfield keys.
                    if (erf.Schluessel.Contains("GruppeKinderanlage"))
                    {
                        listeuebergeordnert.Add(erf.Schluessel + ".Nachname");
                        listeuebergeordnert.Add(erf.Schluessel + ".Vorname");
                        listeuebergeordnert.Add(erf.Schluessel + ".Geburtsdatum");
                        listeuebergeordnert.Add(erf.Schluessel + ".Geschlecht");
                    }
                    else if (erf.Schluessel == "GruppeDauerantragsteller_Partner")
                    {
                        listeuebergeordnert.Add(erf.Schluessel + ".Nachname");
                        listeuebergeordnert.Add(erf.Schluessel + ".Vorname");
                        listeuebergeordnert.Add(erf.Schluessel + ".Geburtsdatum");
                        listeuebergeordnert.Add(erf.Schluessel + ".Staatsangehoerigkeit");
                        listeuebergeordnert.Add(erf.Schluessel + ".Geburtsort");
                    }

                    // Anything other than an explicit true (null or false) starts every non-toggle
                    // group hidden.
                    if (zulagenAntragsteller.ZulagenDaten.DauerantragGewuenscht != true)
                    {
                        erf.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    }
                }
            };

            // The condition is keyed on the toggle being true and receives all collected keys. Any
            // group or subfield key not added to the list is not affected by it.
            seitenPunkt.AddBedingung(BT_BedingungFabrik.DelUnsichtbar("Dauerantraggewuenscht", BT_Vergleich.Gleich, true, listeuebergeordnert.ToArray()));

            return returnList;
        }

        public BT_ErfassungsfeldInfo GetAntragstellerKundeErfassungsfeldInfo(BT_Person kunde, bool? PartnerIstUnmittelbarFoerderberechtigt)
        {
            // The header shows "Vorname Name" when at least one of the two is non-empty, otherwise
            // "Kunde". With only one of them set, the text keeps a leading or trailing space.
            BT_ErfassungsfeldInfo seitenPunkt4 =
                BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeDauerantragsteller_Kunde",
                                                      "Antragsteller/in (" +
                                                      ((!String.IsNullOrEmpty(kunde.Vorname) ||
                                                        !String.IsNullOrEmpty(kunde.Name))
                                                           ? kunde.Vorname + " " + kunde.Name + ")"
                                                           : "Kunde)"));

            seitenPunkt4.AddKennzeichen(BT_Kennzeichen.Information);

            // Preset to true and marked display-only, so the user sees the assignment but cannot
            // change it.
            BT_ErfassungsfeldInfo<bool?> diesemVertragzuordnen = BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("ZulageVertragzuordnen", "Zulage diesem Vertrag zuordnen", true);
            diesemVertragzuordnen.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            seitenPunkt4.Add(diesemVertragzuordnen);

            var mgeburtsname = BT_ErfassungsfeldFabrik.InfoString("Geburtsname", "Geburtsname");
            // Each length limit is read from the matching property of BT_Person, so the field
            // accepts no more than the model allows.
            mgeburtsname.Max = BT_Basis.GetMaxFeldlaenge("Geburtsname", typeof(BT_Person));
            mgeburtsname.AddTo(seitenPunkt4, kunde, GetWertPersonObj);

            var geburtsort = BT_ErfassungsfeldFabrik.InfoString("Geburtsort", "Geburtsort");
            geburtsort.Max = BT_Basis.GetMaxFeldlaenge("Geburtsort", typeof(BT_Person));
            geburtsort.AddTo(seitenPunkt4, kunde, GetWertPersonObj);

            var zustaendigesFinanzamt = BT_ErfassungsfeldFabrik.InfoString("zustaendigesFinanzamt", "zuständiges Finanzamt");
            // The tax office is bound through GetWertZustaendigesFinanzamtName, and its limit
            // comes from the Name property of BT_Partner rather than from BT_Person.
            zustaendigesFinanzamt.Max = BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Partner));
            zustaendigesFinanzamt.AddTo(seitenPunkt4, kunde, GetWertZustaendigesFinanzamtName);

            var steuernummer = BT_ErfassungsfeldFabrik.InfoString("Steuernummer", "Steuernummer");
            steuernummer.Max = BT_Basis.GetMaxFeldlaenge("Steuernummer", typeof(BT_Person));
            steuernummer.AddTo(seitenPunkt4, kunde, GetWertPersonObj);

            var sozialversicherungsnummer = BT_ErfassungsfeldFabrik.InfoString("Sozialversicherungsnummer", "Sozialversicherungsnummer");
            sozialversicherungsnummer.Max = BT_Basis.GetMaxFeldlaenge("Sozialversicherungsnummer", typeof(BT_Person));
            sozialversicherungsnummer.AddTo(seitenPunkt4, kunde, GetWertPersonObj);

            // The civil-servant checkbox exists only for an explicit true. Its dotted key
            // "GruppeDauerantragsteller_Kunde.AusschliesslichBezuegealsBeamter" is what the
            // income-group condition in the main method watches.
            if (PartnerIstUnmittelbarFoerderberechtigt == true)
            {
                var ausschliesslichBezuegealsBeamter = BT_ErfassungsfeldFabrik.InfoBool("AusschliesslichBezuegealsBeamter", "Ausschließlich Bezüge als Beamter und keine GRV-pflichtigen Einnahmen");

                if (kunde.GetBezuegealsBeamter() == true)
                {
                    // When the customer already has civil-servant pay, a hint message is attached
                    // to the checkbox.
                    ausschliesslichBezuegealsBeamter.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.DatenveraenderungstabelleNichtAktualisiert, "Bitte Einwilligungserklärung ausdrucken und beim Dienstherrn einreichen!"));
                }

                ausschliesslichBezuegealsBeamter.UpdateNoetig = true;

                // Unlike the other fields in this method, this one also gets SetWertPersonObj as a
                // setter.
                ausschliesslichBezuegealsBeamter.AddTo(seitenPunkt4, kunde, GetWertPersonObj, false, SetWertPersonObj, false);
            }

            return seitenPunkt4;
        }

        public BT_ErfassungsfeldInfo GetAngabenfuerdasBeitragsjahrErfassungsfeldInfo(string Oberpunktschluessel, string OberpunktAnzeigeText, BT_Person person)
        {
            BT_ErfassungsfeldInfo seiteAngsbeitrsjahr = BT_ErfassungsfeldFabrik.InfoOberpunkt(Oberpunktschluessel, OberpunktAnzeigeText);
            BT_Produkt produkt = TAA.GetLebenProdukte().FirstOrDefault();
            int beginnbeitragsjahr;
            
            // The contribution year is the start year of the first life product, and all the year
            // labels below are derived from it.
            if (produkt != null && produkt.Beginn_DateTime != null)
            {
                beginnbeitragsjahr = produkt.Beginn_DateTime.Value.Year;
            }
            else 
            {
                // Without a product or a start date no year can be derived, so the error is logged
                // and then thrown.
                BT_Exception fehler = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Systemfehler, null, "GetAngabenfuerdasBeitragsjahrErfassungsfeldInfo benötigt Beginndatum"));
                Log4BT.Fehler(BT_LogBereich.Business, fehler, "GetAngabenfuerdasBeitragsjahrErfassungsfeldInfo benötigt Beginndatum");
                throw fehler;
            }

            BT_ErfassungsfeldInfo nichtGRVPflichtigeEinnahmenLabel = new BT_ErfassungsfeldInfo()
            {
                Schluessel = "NichtGRVpflichtigeEinnahmenLabel",
                AnzeigeText = "Nicht GRV-pflichtige Einnahmen im Kalenderjahr " + (beginnbeitragsjahr - 1),
                Kennzeichen = BT_Kennzeichen.KopfDuennerStrich
            };
            seiteAngsbeitrsjahr.Add(nichtGRVPflichtigeEinnahmenLabel);

            BT_ErfassungsfeldFabrik.InfoDecimalEuro("Ersatzleistung", "Entgelt, Ersatzleistung, ALG II").
                AddTo(seiteAngsbeitrsjahr, person, GetWertVorjahresGehaltObj);
            GetMMJJJJDatumEfi("ErsatzleistungVon", "von").AddTo(seiteAngsbeitrsjahr, person, GetWertVorjahresGehaltObj);
            GetMMJJJJDatumEfi("ErsatzleistungBis", "bis").AddTo(seiteAngsbeitrsjahr, person, GetWertVorjahresGehaltObj);
            BT_ErfassungsfeldFabrik.InfoDecimalEuro("EuRente", "Rente wegen Erwerbsminderung").
                AddTo(seiteAngsbeitrsjahr, person, GetWertVorjahresGehaltObj);
            GetMMJJJJDatumEfi("EuRenteVon", "von").AddTo(seiteAngsbeitrsjahr, person, GetWertVorjahresGehaltObj);
            GetMMJJJJDatumEfi("EuRenteBis", "bis").AddTo(seiteAngsbeitrsjahr, person, GetWertVorjahresGehaltObj);

            BT_ErfassungsfeldFabrik.InfoBool("HatAuslaendischeEinnahme", "Ausländische Einnahmen oder Rente").
                AddTo(seiteAngsbeitrsjahr, person, GetWertVorjahresGehaltObj);

            BT_ErfassungsfeldInfo<decimal?> auslaen = BT_ErfassungsfeldFabrik.InfoDecimal("AuslaendischeEinnahme", "Ausländische Einnahmen");
            BT_ErfassungsfeldInfo<string> wa = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("AuslaendischeEinnahmeWaehrung", "Währung", Waehrungliste());
            BT_ErfassungsfeldInfo<DateTime?> von = GetMMJJJJDatumEfi("AuslaendischeEinnahmeVon", "von");
            BT_ErfassungsfeldInfo<DateTime?> bis = GetMMJJJJDatumEfi("AuslaendischeEinnahmeBis", "bis");

            // The four foreign-income fields start hidden only when no value is stored for
            // HatAuslaendischeEinnahme. A stored false is handled by the condition below instead.
            if (GetVorjahresGehalt("HatAuslaendischeEinnahme", person) == null)
            {
                auslaen.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                wa.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                von.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                bis.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            auslaen.AddTo(seiteAngsbeitrsjahr, person, GetWertVorjahresGehaltObj);
            wa.AddTo(seiteAngsbeitrsjahr, person, GetWertVorjahresGehaltObj);
            von.AddTo(seiteAngsbeitrsjahr, person, GetWertVorjahresGehaltObj);
            bis.AddTo(seiteAngsbeitrsjahr, person, GetWertVorjahresGehaltObj);

            // While the checkbox equals false, the condition adds both Unsichtbar and OFSperren to
            // the four foreign-income fields, so they are hidden and locked together.
            seiteAngsbeitrsjahr.AddBedingung(BT_BedingungFabrik.AddKennzeichen("HatAuslaendischeEinnahme", BT_Vergleich.Gleich, false, new string[] { "AuslaendischeEinnahme", "AuslaendischeEinnahmeWaehrung", "AuslaendischeEinnahmeVon", "AuslaendischeEinnahmeBis" }, new[] { BT_Kennzeichen.Unsichtbar, BT_Kennzeichen.OFSperren }));

            var wirtschaftLabel = new BT_ErfassungsfeldInfo()
           {
               Schluessel = "wirtschaftLabel",
               AnzeigeText = "Land- und Forstwirtschaft Einnahmen aus Land- und Forstwirtschaft im Kalenderjahr " + (beginnbeitragsjahr - 2),
               Kennzeichen = BT_Kennzeichen.KopfDuennerStrich
           };
            wirtschaftLabel.AddTo(seiteAngsbeitrsjahr);

            BT_ErfassungsfeldFabrik.InfoDecimalEuro("LandForstwirtschaft", "Einkünfte (§ 13 E StG) im zweiten Jahr vor dem Beitragsjahr").
                AddTo(seiteAngsbeitrsjahr, person, GetWertVorjahresGehaltObj);

            BT_ErfassungsfeldFabrik.InfoDecimalEuro("EuRenteLandwirt", "Rente wegen Erwerbsminderung im Jahr vor dem Beitragsjahr").
                AddTo(seiteAngsbeitrsjahr, person, GetWertVorjahresGehaltObj);

            GetMMJJJJDatumEfi("EuRenteLandwirtVon", "von").AddTo(seiteAngsbeitrsjahr, person, GetWertVorjahresGehaltObj);
            GetMMJJJJDatumEfi("EuRenteLandwirtBis", "bis").AddTo(seiteAngsbeitrsjahr, person, GetWertVorjahresGehaltObj);

            var EuRenteLandwirtMitgliedsnummerderAlterskasse = BT_ErfassungsfeldFabrik.InfoString("EuRenteLandwirtMitgliedsnummerderAlterskasse", "Mitgliedsnummer der Alterskasse");
            // The membership number limit is read from the NummerAlterskasse property of
            // BT_VorjahresGehalt, and the field is bound through GetWertVorjahresGehaltObj like
            // the other income fields.
            EuRenteLandwirtMitgliedsnummerderAlterskasse.Max = BT_Basis.GetMaxFeldlaenge("NummerAlterskasse", typeof(BT_VorjahresGehalt));
            EuRenteLandwirtMitgliedsnummerderAlterskasse.AddTo(seiteAngsbeitrsjahr, person, GetWertVorjahresGehaltObj);
            
            return seiteAngsbeitrsjahr;
        }
    }
}
