/*
 * Builds the screen output and input-field trees for an analysis view. The gap methods add rows to
 * an expander's child list: a heading, the rounded target and existing provision, a separator, a
 * bold gap row and a trailing blank line. The field methods build customer, consent and
 * advertising-consent groups from factory-made field infos, each wired to a value getter such as
 * GetWertPersonObj or GetWertEfiWerbeeinwilligung, whose keys must match the field keys used here.
 * The email field's flags come from the analysis flags when the group is built, and a condition on
 * the KontaktEmail checkbox changes them afterwards. SetWertAnalyseAuftrag reads entered values
 * back, mostly through SetWertPerson for the spouse or partner.
 */
namespace SYRIVO.Net.BL.AnalyseOF
{
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.Versorgungsanalyse;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
    using System;
    using System.Linq;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;

    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Methoden

        #region Mapper

        /// <summary>
        /// Retirement gap. A missing target (null) counts as 0, and the existing provision is the
        /// net sum. Both values are rounded before they are compared, so the gap is the difference
        /// of rounded values. For example, a target of 2000.4 becomes 2000 and an existing 1499.6
        /// becomes 1500, giving a gap of 500. Math.Round on decimal rounds midpoints to even, so
        /// 2.5 becomes 2.
        /// </summary>
        private void AddBildschirmausgabeLueckeAltersrente(BT_ExpanderObjekt expander, BT_AnalysePartnerDaten analysePartnerDaten)
        {
            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Altersrente"));

            decimal versorgungsziel;
            versorgungsziel = analysePartnerDaten.GetGewuenschteVersorgungWert(BT_ST_Versorgungsart.Alter) ?? 0;
            versorgungsziel = Math.Round(versorgungsziel);
            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Versorgungsziel", versorgungsziel));

            decimal vorhandeneVersorgung;
            vorhandeneVersorgung = analysePartnerDaten.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Alter);
            vorhandeneVersorgung = Math.Round(vorhandeneVersorgung);
            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Vorhandene Versorgung", vorhandeneVersorgung));

            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
            // The comparison is strict, so a target equal to the existing provision shows "Keine"
            // rather than a gap of 0.
            if (versorgungsziel > vorhandeneVersorgung)
            {
                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Versorgungslücke", versorgungsziel - vorhandeneVersorgung));
            }
            else
            {
                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Versorgungslücke", "Keine"));
            }
            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

        }
        /// <summary>
        /// Occupational-disability gap. It follows the same target, net-sum, rounding and
        /// strict-comparison pattern as the retirement section, using the Berufsunfaehigkeit
        /// provision type.
        /// </summary>
        private void AddBildschirmausgabeLueckeBerufsunfaehigkeit(BT_ExpanderObjekt expander, BT_AnalysePartnerDaten analysePartnerDaten)
        {
            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Absicherung der Arbeitskraft"));

            decimal versorgungsziel;
            versorgungsziel = analysePartnerDaten.GetGewuenschteVersorgungWert(BT_ST_Versorgungsart.Berufsunfaehigkeit) ?? 0;
            versorgungsziel = Math.Round(versorgungsziel);
            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Versorgungsziel", versorgungsziel));

            decimal vorhandeneVersorgung;
            vorhandeneVersorgung = analysePartnerDaten.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Berufsunfaehigkeit);
            vorhandeneVersorgung = Math.Round(vorhandeneVersorgung);
            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Vorhandene Versorgung", vorhandeneVersorgung));

            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
            if (versorgungsziel > vorhandeneVersorgung)
            {
                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Versorgungslücke", versorgungsziel - vorhandeneVersorgung));
            }
            else
            {
                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Versorgungslücke", "Keine"));
            }
            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

        }
        /// <summary>
        /// Survivor gap. Unlike the retirement and disability sections, the existing provision here
        /// is the gross sum from GetBruttoVersorgungsSumme, not the net sum.
        /// </summary>
        private void AddBildschirmausgabeLueckeHinterbliebenenvorsorge(BT_ExpanderObjekt expander, BT_AnalysePartnerDaten analysePartnerDaten)
        {
            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Hinterbliebenenvorsorge"));

            decimal versorgungsziel;
            versorgungsziel = analysePartnerDaten.GetGewuenschteVersorgungWert(BT_ST_Versorgungsart.Tod) ?? 0;
            versorgungsziel = Math.Round(versorgungsziel);
            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Versorgungsziel", versorgungsziel));

            decimal zumSterbezeitpunkt;
            // Gross sum for the Tod provision type. It is rounded like the others before the
            // comparison below.
            zumSterbezeitpunkt = analysePartnerDaten.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Tod);
            zumSterbezeitpunkt = Math.Round(zumSterbezeitpunkt);
            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Vorhandene Versorgung", zumSterbezeitpunkt));


            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
            if (versorgungsziel > zumSterbezeitpunkt)
            {
                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Versorgungslücke", versorgungsziel - zumSterbezeitpunkt));
            }
            else
            {
                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Versorgungslücke", "Keine"));
            }
            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
        }

        /// <summary>
        /// Daily sickness allowance section. It is built only when the partner has no existing
        /// private full health contract; otherwise the expander gets just the trailing blank line.
        /// A target of 0 or null shows "Absicherung nicht bekannt" instead of figures.
        /// </summary>
        private void AddBildschirmausgabeLueckeKrankentagegeld(BT_ExpanderObjekt expander, BT_AnalysePartnerDaten analysePartnerDaten)
        {
            if (!analysePartnerDaten.HatBestehendenPrivateKrankenVollVertrag())
            {
                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Gesundheitsvorsorge (Krankentagegeld)"));
                decimal versorgungsziel;
                versorgungsziel = analysePartnerDaten.GetGewuenschteVersorgungWert(BT_ST_Versorgungsart.Krankentagegeld) ?? 0;
                versorgungsziel = Math.Round(versorgungsziel);

                // A rounded target of 0 or less skips the figures. A raw target of 0.4 also lands
                // here, because it rounds to 0.
                if (versorgungsziel > 0)
                {
                    expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Versorgungsziel", versorgungsziel));

                    decimal gesetzlichePflege;
                    gesetzlichePflege = analysePartnerDaten.GetNettoGesetzlicheVersorgung(BT_ST_Versorgungsart.Krankentagegeld);
                    gesetzlichePflege = Math.Round(gesetzlichePflege);
                    expander.KindAusgabeObjekte.Add(
                        BT_BildschirmausgabeFabrik.Tabelle1Normal("Vorhandene Versorgung gesetzlich", gesetzlichePflege));

                    decimal privatePflege;
                    privatePflege = analysePartnerDaten.GetPrivatKrankenTagegeldProMonat();
                    privatePflege = Math.Round(privatePflege);
                    expander.KindAusgabeObjekte.Add(
                        BT_BildschirmausgabeFabrik.Tabelle1Normal("Vorhandene Versorgung privat", privatePflege));

                    expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
                    // The statutory net value and the private monthly allowance are each rounded
                    // first and then added. Example: target 3000, statutory 1800 and private 900
                    // give a gap of 300; with private 1200 the result is "Keine".
                    if (versorgungsziel > gesetzlichePflege + privatePflege)
                    {
                        expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Versorgungslücke", versorgungsziel - gesetzlichePflege - privatePflege));
                    }
                    else
                    {
                        expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Versorgungslücke", "Keine"));
                    }
                }
                else
                {
                    expander.KindAusgabeObjekte.Add(
                        BT_BildschirmausgabeFabrik.Tabelle1Normal("Absicherung nicht bekannt", ""));
                }
            }
            // This line sits outside the contract check, so the blank separator row is added even
            // when the whole section is skipped.
            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

        }

        /// <summary>
        /// Care gap. The heading is always shown; a target of 0 after rounding shows "Absicherung
        /// nicht bekannt". Otherwise the target is compared against the statutory net care value
        /// plus the private monthly care amount, each rounded separately.
        /// </summary>
        private void AddBildschirmausgabeLueckePflegefall(BT_ExpanderObjekt expander, BT_AnalysePartnerDaten analysePartnerDaten)
        {
            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Absicherung im Pflegefall"));

            decimal versorgungsziel;
            versorgungsziel = analysePartnerDaten.GetGewuenschteVersorgungWert(BT_ST_Versorgungsart.Pflege) ?? 0;
            versorgungsziel = Math.Round(versorgungsziel);
            if (versorgungsziel > 0)
            {
                expander.KindAusgabeObjekte.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1Normal(
                        "Versorgungsziel (Kosten bei stationärer Pflege Stufe III)", versorgungsziel));

                string gesetzlicheKasse, privateKasse;

                // Only the row labels depend on the full health contract; the values and the gap
                // calculation are the same in both branches.
                if (!analysePartnerDaten.HatBestehendenPrivateKrankenVollVertrag())
                {
                    gesetzlicheKasse = "Vorhandene Versorgung gesetzlich";
                    privateKasse = "Vorhandene Versorgung privat";
                }
                else
                {
                    gesetzlicheKasse = "Pflegepflichtversicherung";
                    privateKasse = "Pflegezusatzversicherung";
                }

                decimal gesetzlichePflege;
                gesetzlichePflege = analysePartnerDaten.GetNettoGesetzlicheVersorgung(BT_ST_Versorgungsart.Pflege);
                gesetzlichePflege = Math.Round(gesetzlichePflege);
                expander.KindAusgabeObjekte.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1Normal(gesetzlicheKasse, gesetzlichePflege));

                decimal privatePflege;
                privatePflege = analysePartnerDaten.GetPrivatPflegeProMonat();
                privatePflege = Math.Round(privatePflege);
                expander.KindAusgabeObjekte.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1Normal(privateKasse, privatePflege));

                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
                // Example: target 4000, statutory 1500 and private 500 give a gap of 2000.
                if (versorgungsziel > gesetzlichePflege + privatePflege)
                {
                    expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Versorgungslücke", versorgungsziel - gesetzlichePflege - privatePflege));
                }
                else
                {
                    expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Versorgungslücke", "Keine"));
                }
            }
            else
            {
                expander.KindAusgabeObjekte.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1Normal("Absicherung nicht bekannt", ""));
            }
            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

        }

        /// <summary>
        /// Customer block for the advertising consent. Most fields are bound to KundeAlsPerson
        /// through GetWertPersonObj. The contract number uses GetWertEfiWerbeeinwilligung instead.
        /// </summary>
        internal void AddKundedatenAnalysevertragWerbeeinwilligung(BT_ErfassungsfeldInfo expander)
        {
            var kunde = this.KundeAlsPerson;

            BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GrpKunde", "Kunde/Interessent").AddTo(expander);

            BT_ErfassungsfeldFabrik.InfoComboBox("Anrede", "Anrede", BT_Auswahllisten.AnredeComboboxHerrFrau).AddTo(
                expander, kunde, GetWertPersonObj);

            var efiVorname = BT_AnalyseEfiFactory.Vorname;
            efiVorname.AddTo(expander, kunde, GetWertPersonObj);

            var efiName = BT_AnalyseEfiFactory.Nachname;
            efiName.AddTo(expander, kunde, GetWertPersonObj);


            // This field has no person object; its value comes from the "VtrgVsnr" case of
            // GetWertEfiWerbeeinwilligung, so the key strings must stay in step.
            new BT_ErfassungsfeldInfo<string>("VtrgVsnr", "Vertragsnummer").AddTo(expander, GetWertEfiWerbeeinwilligung);

            var efiStrasseHausnummer = BT_AnalyseEfiFactory.ZeileStrasseHausnummer;
            // The combined street line and the street field are made optional here. The house
            // number keeps whatever required setting the factory gives it.
            efiStrasseHausnummer.PflichtFeld = false;
            efiStrasseHausnummer.AddTo(expander, kunde, GetWertPersonObj);
            

            var efiStrasse = BT_AnalyseEfiFactory.Strasse;
            efiStrasse.PflichtFeld = false;
            // Street and house number are added under efiStrasseHausnummer rather than the
            // expander, so they become children of the combined line.
            efiStrasse.AddTo(efiStrasseHausnummer, kunde, GetWertPersonObj);


            var efiHausnummer = BT_AnalyseEfiFactory.Hausnummer;
            efiHausnummer.AddTo(efiStrasseHausnummer, kunde, GetWertPersonObj);


            // Country, postcode, city and both phone fields are added by the shared BlBasisOf
            // helper, in this order, directly to the expander.
            this.BlBasisOf.LandPlzOrtEfisHinzufuegen(kunde, expander);

            this.BlBasisOf.Telefon1FuerPersonHinzufuegen(kunde, expander);

            this.BlBasisOf.Telefon2FuerPersonHinzufuegen(kunde, expander);

            // The signing hint depends on whether the current device is a touch device.
            expander.Add(BT_AnalyseEfiFactory.UnterschreibenHinweis(this.Daten.IstTouch()));

        }

        /// <summary>
        /// Consent group. It holds the partner fields first, then a bold "Hinweise" subgroup with
        /// the hint and data-protection texts, then a button row with the sign and PDF buttons.
        /// </summary>
        internal void AddGruppeAnalyseVertrag(BT_ErfassungsfeldInfo expander)
        {
			var efiGruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnalyseAuftrag", "Datenschutzrechtliche Einwilligungserklärung");
			efiGruppe.AddTo(expander);
            AddPartnerdatenAnalysevertrag(efiGruppe);

            var efiGruppeErklaerung = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeErklaerung", "Hinweise");
            efiGruppeErklaerung.AddTo(efiGruppe);

            var efiHinwis = BT_AnalyseEfiFactory.Hinweis;
			efiHinwis.AddTo(efiGruppeErklaerung);

			var efiDatenschutz = BT_AnalyseEfiFactory.Datenschutz;
			efiDatenschutz.AddTo(efiGruppeErklaerung);

			// SetWertAnalyseAuftrag looks for the key "GruppeButtonZeile"; renaming it would stop
			// the sign and print buttons from setting AnalyseAuftragDrucken.
			var efiGruppeButton = new BT_ErfassungsfeldInfo() { Schluessel = "GruppeButtonZeile", AnzeigeText = "Button Zeile", Typ = BT_Typ.ButtonZeile };
			efiGruppeButton.AddTo(efiGruppe);

            var efiButtonUnterschreiben = BT_AnalyseEfiFactory.ButtonUnterschreiben;
            efiButtonUnterschreiben.AddTo(efiGruppeButton);

            BT_AnalyseEfiFactory.AddButtonPdfAnzeigen(efiGruppeButton);
        }

        /// <summary>
        /// Advertising-consent group. It shows the information-request checkbox, an explanatory
        /// label, the telephone and email consents, and the same kind of button row as the consent
        /// group.
        /// </summary>
        internal void AddGruppeWerbung(BT_ErfassungsfeldInfo expander)
		{
            var efiGruppeWerbung = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeWerbung", "Einwilligung zur Telefon- und E-Mail-Werbung");
            efiGruppeWerbung.AddTo(expander);
			BT_ErfassungsfeldInfo<bool?> efinformationsanfrage =
                BT_ErfassungsfeldFabrik.InfoBool(
                    "EinwilligungInformationsanfrage",
                    "Dem Antragsteller wurde die EVRIDEX Einwilligungserklärung zur Kontaktaufnahme per Telefon/E-Mail vollständig erläutert.");
            // UpdateNoetig is set on the information-request checkbox. The telephone and email
            // checkboxes read Analyse.EinwilligungInformationsanfrage only when they are built, so
            // they pick up a change only on a rebuild.
            efinformationsanfrage.UpdateNoetig = true;
            efinformationsanfrage.AddTo(efiGruppeWerbung, GetWertEfiWerbeeinwilligung);
			// This label has no value getter and is added with Add rather than AddTo.
			BT_ErfassungsfeldInfo efiGruppeErklaerung = new BT_ErfassungsfeldInfo("WerbeeinwilligungKontaktLabel", "Der Antragsteller erklärt sich jederzeit widerruflich mit der Kontaktaufnahme zu Werbezwecken, wie erläutert, einverstanden:");
			efiGruppeWerbung.Add(efiGruppeErklaerung);
			AddWerbeeinwilligungTelefon(efiGruppeWerbung);
			AddWerbeeinwilligungEmail(efiGruppeWerbung);

            var efiGruppeButton = new BT_ErfassungsfeldInfo() { Schluessel = "GruppeButtonZeile", AnzeigeText = "Button Zeile", Typ = BT_Typ.ButtonZeile };
            efiGruppeButton.AddTo(efiGruppeWerbung);

            var efiButtonUnterschreiben = BT_AnalyseEfiFactory.ButtonUnterschreiben;
            efiButtonUnterschreiben.AddTo(efiGruppeButton);

            BT_AnalyseEfiFactory.AddButtonPdfAnzeigen(efiGruppeButton);
        }

        private void AddWerbeeinwilligungTelefon(BT_ErfassungsfeldInfo gruppeErklaerung)
        {
            var efiTelefonerlaubnis = BT_ErfassungsfeldFabrik.InfoBool("KontaktTelefon", "per Telefon");
			// The check is != true, so both false and null on the information-request flag add the
			// Enabled mark to the telephone checkbox.
			if (Analyse.EinwilligungInformationsanfrage != true)
			{
                efiTelefonerlaubnis.AddKennzeichen(BT_Kennzeichen.Enabled);
			}
            efiTelefonerlaubnis.AddTo(gruppeErklaerung, GetWertEfiWerbeeinwilligung);
        }
        /// <summary>
        /// Email consent. It builds the checkbox, the address field that depends on it, and a
        /// condition that changes the address field when the checkbox changes.
        /// </summary>
        private void AddWerbeeinwilligungEmail(BT_ErfassungsfeldInfo gruppeErklaerung)
        {
            var efiEmailerlaubnis = BT_ErfassungsfeldFabrik.InfoBool("KontaktEmail", "per E-Mail");

			BT_ErfassungsfeldInfo<string> efiemail;

			// Same flag test as the telephone consent: false and null both add Enabled.
			if (Analyse.EinwilligungInformationsanfrage != true)
            {
                efiEmailerlaubnis.AddKennzeichen(BT_Kennzeichen.Enabled);
            }

            efiEmailerlaubnis.AddTo(gruppeErklaerung, GetWertEfiWerbeeinwilligung);

            efiemail = BT_ErfassungsfeldFabrik.InfoStringPflicht("KontaktEmailAdresse", "E-Mail-Adresse");
            // The maximum input length is the stored field length of Kommunikationsadresse on
            // BT_Kommunikationsverbindung.
            efiemail.Max = Basis.BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung));

            // If mail advertising is false or null, the address field is hidden and marked
            // UnbewerteterFehler. Only when it is true is the stored address checked.
            if (Analyse.MailwerbungErwuenscht != true)
            {
                efiemail.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                efiemail.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
            }
            else
            {
                var email = base.Kunde.EMail_Werbeeinwilligung();
                // An empty or null address gets no message here. Only a non-empty address that
                // fails IstEmailAdresseGueltig gets the email-error message.
                if (!string.IsNullOrEmpty(email) && !BT_Basis.IstEmailAdresseGueltig(email))
                {
                    efiemail.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Sicherheitsmeldung, BT_ST_Meldung.FehlerEmailadresse, SYRIVO.Net.BL.Basis.Properties.Resource.FehlerEmailadresseFalsch));
                }

            }
			efiemail.AddTo(gruppeErklaerung, GetWertEfiWerbeeinwilligung);

            // The factory builds a condition on "KontaktEmail" equal to true that targets
            // "KontaktEmailAdresse". The true branch then gets a NichtPflichtfeld instruction and
            // the false branch an EmailInput instruction, both carrying UnbewerteterFehler.
            var bedingung = BT_BedingungFabrik.DelUnsichtbarPflichtfeld("KontaktEmail", BT_Vergleich.Gleich, true, "KontaktEmailAdresse");
            bedingung.AnweisungenTrue.Add(
                            new BT_Anweisung(
                                "KontaktEmailAdresse",
                                BT_Zugriff.Regelbasiert,
                                BT_Methode.NichtPflichtfeld,
                                BT_Kennzeichen.UnbewerteterFehler));
            bedingung.AnweisungenFalse.Add(
                new BT_Anweisung(
                    "KontaktEmailAdresse",
                    BT_Zugriff.Regelbasiert,
                    BT_Methode.EmailInput,
                    BT_Kennzeichen.UnbewerteterFehler));

			// The condition is attached to the group passed in, not to the email field itself.
			BT_DMSchnittstelleErweiterungen.AddBedingung(gruppeErklaerung, bedingung);
        }

        /// <summary>
        /// Vorname und Nachname für Vollmacht, soferne vorhanden
        /// </summary>
        private void AddPartnerdatenAnalysevertrag(BT_ErfassungsfeldInfo gruppeAnalyseVertrag)
        {
            // The further-partner field is added even when EhegatteBzwLebenspartner is null. The
            // name fields below are added only when a partner exists.
            BT_AnalyseEfiFactory.WeitereEingabePartner.AddTo(gruppeAnalyseVertrag, EhegatteBzwLebenspartner, GetWertPersonObj);

            if (EhegatteBzwLebenspartner != null)
            {
                BT_AnalyseEfiFactory.Vorname.AddTo(gruppeAnalyseVertrag, EhegatteBzwLebenspartner, GetWertPersonObj);

                BT_AnalyseEfiFactory.Nachname.AddTo(gruppeAnalyseVertrag, EhegatteBzwLebenspartner, GetWertPersonObj);
            }
        }

        /// <summary>
        /// Value getter for fields whose values do not come from a person. Each case key matches a
        /// field key created above. Keys with no case, including group and label keys, return null.
        /// </summary>
        private object GetWertEfiWerbeeinwilligung(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "VtrgVsnr":
                    return Basis.BT_Basis.GetVertragsNrEvrador(base.Kunde);

                case "EinwilligungInformationsanfrage":
                    return Analyse.EinwilligungInformationsanfrage;

                case "KontaktTelefon":
                    return Analyse.TelefonwerbungErwuenscht;

                case "KontaktEmail":
                    return Analyse.MailwerbungErwuenscht;

                case "KontaktEmailAdresse":
                    // Returns the same stored advertising-consent address that
                    // AddWerbeeinwilligungEmail checks.
                    return base.Kunde.EMail_Werbeeinwilligung();


                default:
                    return null;
            }
        }


		#endregion

		/// <summary>
		/// setzt die Werte in die Analyse
		/// </summary>
		internal void SetWertAnalyseAuftrag(BT_ErfassungsfeldInfo expander)
		{
			// Only the direct children of the expander are visited. Nested children are read only
			// inside the button row.
			foreach (var fi in expander.KindInfos)
			{
                var kunde = this.KundeAlsPerson;
				switch (fi.Schluessel) 
				{
                    case "GruppeButtonZeile":
                        foreach (var fiButtons in fi.KindInfos)
                        {
                            // Any child of the button row keyed "ButtonUnterschreiben" or
                            // "ButtonDrucken" sets the print flag; this method only ever sets it
                            // to true, never back to false.
                            if (fiButtons.Schluessel == "ButtonUnterschreiben" || fiButtons.Schluessel == "ButtonDrucken")
                            {
                                AnalyseAuftragDrucken = true;
                            }
                        }
                        break;
                    default:
                        // Every other direct child, groups included, goes to SetWertPerson
                        // together with EhegatteBzwLebenspartner, which may be null.
                        SetWertPerson(fi, EhegatteBzwLebenspartner);
						break;
				}
			}
		}

        /// <summary>
        /// Replaces the customer's contract-number list with the given value when it is non-empty
        /// and not already in the list. Example: [A, B] with input C becomes [C]; with input B the
        /// list stays [A, B]; a null or empty input leaves it unchanged.
        /// </summary>
        internal void SetEfiVertragsNr(string vertragsnr)
        {
            if (!string.IsNullOrEmpty(vertragsnr) && (!Kunde.Vertragsnummer.Contains(vertragsnr)))
            {
                Kunde.Vertragsnummer.Clear();
                Kunde.Vertragsnummer.Add(vertragsnr);
            }
        }


		#endregion
	}
}
