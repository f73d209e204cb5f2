/*
 * Builds the input fields for the employer part of the bAV advice form: how employees were
 * informed, an existing bAV contract, the reasons for the recommendation, the customer's decision,
 * the agreed next steps, and the employee-interview section. Each method creates field descriptors
 * through BT_ErfassungsfeldFabrik and attaches them with AddTo to a parent expander, binding a
 * getter delegate and sometimes a setter delegate. Some fields are shown or created only depending
 * on a field's value once it is attached, or on the product and insured person. Conditions
 * registered with AddBedingung tie visibility to other fields. When pruefen is set, the next-steps
 * section also checks that the conversation start does not lie after its end.
 */
using System;
using SYRIVO.Net.BL.BAV.Auswahllisten;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BavOF;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
    public partial class BT_BeratungsbogenOF : BT_BavBasis
    {
        /// <summary>
        /// Adds the questions on how employees were told about their right to salary conversion.
        /// The fields are read through GetWertEfiBisherigeBav, and all of them go directly under
        /// the given expander.
        /// </summary>
        void AddInformationsweitergabeEfi(BT_ErfassungsfeldInfo expander)
        {
            // The heading is itself a field under the expander and is marked KeineLinie. The
            // checkboxes that follow are added after it, so they appear below it.
            BT_ErfassungsfeldInfo efiUeberschriftInformation = BT_ErfassungsfeldFabrik.InfoOberpunkt(
                "OberpunktInformationAg", "Wie wurden die AN über das Recht auf Entgeltumwandlung informiert?");
            efiUeberschriftInformation.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            efiUeberschriftInformation.AddTo(expander);

            // Mitarbeitergespräch
            BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("Mitarbeitergespraech", "Mitarbeitergespräch")
                .AddTo(expander, GetWertEfiBisherigeBav);

            // Betriebsversammlung
            BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("Betriebsversammlung", "Betriebsversammlung")
                .AddTo(expander, GetWertEfiBisherigeBav);

            // Aushang
            BT_ErfassungsfeldInfo<Boolean?> efiAushang = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("Aushang", "Aushang");
            // The last checkbox in each run of checkboxes in this class (Aushang,
            // EinschlussDynamik, PersGespraech) gets the GruppeOhneExpander mark. The first two
            // checkboxes of the run do not.
            efiAushang.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
            efiAushang.AddTo(expander, GetWertEfiBisherigeBav);

            // WeitereInformationsform
            BT_ErfassungsfeldInfo<String> efiWeitereInformationsform = BT_ErfassungsfeldFabrik.InfoString(
                "WeitereInformationsform", "Weitere Informationsform");
            // The length limit is set as a text value through Max, whereas the other text fields
            // in this class take their limit from a data-model property through SetMaxLaenge.
            efiWeitereInformationsform.Max = "28";
            efiWeitereInformationsform.AddTo(expander, GetWertEfiBisherigeBav);

            // Aufklaerung
            BT_ErfassungsfeldInfo<Boolean?> efiAufklaerungDokumentiert = BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung(
                "AufklaerungDokumentiert", "Wurde die Aufklärung der AN dokumentiert?", false);
            // This field is read through GetWertEfiBisherigeBav but written through
            // SetWertEfiUnternehmenWuenscheBeduerfnisse. The other checkboxes in this method are
            // added with a getter only.
            efiAufklaerungDokumentiert.AddTo(expander, GetWertEfiBisherigeBav, SetWertEfiUnternehmenWuenscheBeduerfnisse, true);

            // LetzteInformierung
            BT_ErfassungsfeldInfo<String> efiLetzteInformierung = BT_ErfassungsfeldFabrik.InfoStringPflicht(
                "LetzteInformierung", "Wann wurden die AN das letzte Mal informiert?");
            // The length limit comes from the LetzteInformierungZeitraum property of
            // BT_BestehendeBav, which has a different name from the field key LetzteInformierung.
            efiLetzteInformierung.SetMaxLaenge("LetzteInformierungZeitraum", typeof(BT_BestehendeBav));
            efiLetzteInformierung.AddTo(expander, GetWertEfiBisherigeBav);

            // The check runs after AddTo at the AufklaerungDokumentiert field, so it uses that
            // field's value once it is attached. Because it tests for != true, both null (not
            // answered) and false hide the date field and remove its setter. Only an explicit true
            // leaves it visible.
            if (efiAufklaerungDokumentiert.Wert != true)
                BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetter(efiLetzteInformierung);

            // Registers the matching condition on the expander. The LetzteInformierung field is
            // tied to AufklaerungDokumentiert being equal to true, while the check above sets its
            // state when the form is built.
            BT_DMSchnittstelleErweiterungen.AddBedingung(
                expander,
                BT_BedingungFabrik.DelUnsichtbarSetterNichtAufrufen(
                    efiAufklaerungDokumentiert.Schluessel, BT_Vergleich.Gleich, true, efiLetzteInformierung.Schluessel));
        }

        /// <summary>
        /// Adds the fields describing the existing bAV contract. All of them are read through
        /// GetWertEfiBestehenderBavVertrag. Finanzierungsform and StellungImBeruf are also written
        /// back through SetWertEfiBestehenderBavVertrag.
        /// </summary>
        void AddBestehenderBavVertragEfi(BT_ErfassungsfeldInfo expander)
        {
            // Runs before any field of this group is added, so whatever GetBestehenderBavVertrag
            // does with true happens before the getters below are bound. Its return value is not
            // used here.
            GetBestehenderBavVertrag(true);

            // Durchfuehrungsweg
            BT_ErfassungsfeldInfo<String> efiBestehenderBavVertragDurchfuehrungsweg =
                BT_ErfassungsfeldFabrik.InfoStringPflicht("Durchfuehrungsweg",
                    "Welcher Durchführungsweg? (z. B. Direktversicherung)");
            // The length limit comes from the DurchfuehrungswegText property of
            // BT_BestehenderBavVertrag, not from a property named like the field key.
            efiBestehenderBavVertragDurchfuehrungsweg.SetMaxLaenge("DurchfuehrungswegText", typeof(BT_BestehenderBavVertrag));
            efiBestehenderBavVertragDurchfuehrungsweg.AddTo(expander, GetWertEfiBestehenderBavVertrag);

            // Weitere Angaben (z. B. Beitragsrahmen, Zahlweise)
            BT_ErfassungsfeldFabrik.InfoString("BavVertragWeitereAngaben", "Weitere Angaben (z. B. Beitragsrahmen, Zahlweise)").
                AddTo(expander, GetWertEfiBestehenderBavVertrag);

            //Finanzierungsform
            BT_ErfassungsfeldFabrik.InfoComboBox("Finanzierungsform", "Finanzierungsform", BT_FinanzierungInfo.ListeBavBeratungsbogen()).
                AddTo(expander, GetWertEfiBestehenderBavVertrag, SetWertEfiBestehenderBavVertrag, true);

            // Stellung im Beruf
            BT_ErfassungsfeldFabrik.InfoComboBoxMitVorbelegungPflicht("StellungImBeruf", "Stellung im Beruf", BT_StellungImBerufBavInfo.Liste(),
                BT_StellungImBerufBavInfo.Vollzeitbeschaeftigte.Schluessel)
                .AddTo(expander, GetWertEfiBestehenderBavVertrag, SetWertEfiBestehenderBavVertrag, true);

            // Anbieter
            BT_ErfassungsfeldInfo<String> efiBestehenderBavVertragAnbieter =
                BT_ErfassungsfeldFabrik.InfoStringPflicht("Anbieter", "Anbieter");
            // Here the field key and the property name giving the length limit are the same, both
            // "Anbieter".
            efiBestehenderBavVertragAnbieter.SetMaxLaenge("Anbieter", typeof(BT_BestehenderBavVertrag));
            efiBestehenderBavVertragAnbieter.AddTo(expander, GetWertEfiBestehenderBavVertrag);
        }

        /// <summary>
        /// Creates the "OberpunktBeKuAb" group, attaches it to the caller's expander first, and
        /// then fills it. The reasons, the customer decision and the next steps are added in this
        /// order, so they appear in this order within the group.
        /// </summary>
        void AddBegruendungKundenentscheidungAbschluss(BT_ErfassungsfeldInfo expanderAgBeratungsbogen, bool pruefen)
        {
            BT_ErfassungsfeldInfo expander = new BT_ErfassungsfeldInfo("OberpunktBeKuAb",
                "Begründung & Kundenentscheidung & Abschluss");
            expander.AddTo(expanderAgBeratungsbogen);

            // The pruefen flag is passed on only to AddWeiteresVorgehenEfi, because that is the
            // only one of the three sections that validates anything.
            AddBegruendungEfi(expander);
            AddKundenentscheidungArbeitgeberEfi(expander);
            AddWeiteresVorgehenEfi(expander, pruefen);
        }

        /// <summary>
        /// Adds the reason fields. Some of them depend on the effective bAV product and on the
        /// insured person, and either of those may be null.
        /// </summary>
        void AddBegruendungEfi(BT_ErfassungsfeldInfo expander)
        {
            // BavProdukt may return null. In that case every product-dependent field below is left
            // out, and the Durchfuehrungsweg label gets no suffix.
            BT_Produkt effektiverBavProdukt = BavProdukt();
            BT_Person vsPerson = VersichertePerson;
            
            if (effektiverBavProdukt != null)
            {
                // The missing-employment checkbox is added only for a support fund
                // (Unterstützungskasse) or a pension promise (Pensionszusage), and it defaults to
                // unchecked.
                if (effektiverBavProdukt.IstUnterstuetzungskasse() || effektiverBavProdukt.IstPensionszusage())
                    BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung(
                        "FehlendesDienstverhaeltnis", "Wegen Fehlens eines ersten Dienstverhältnisses wird die Unterstützungskasse bzw. " +
                                                      "Pensionszusage gewählt.", false).
                        AddTo(expander, GetWertEfiBegruendungKundenentscheidungAbschluss, SetWertEfiBegruendung, true);
            }

            // weitereGruendeEmpfehlung
            BT_ErfassungsfeldInfo<String> efiWeitereGruendeEmpfehlung = BT_ErfassungsfeldFabrik.InfoString("WeitereGruendeEmpfehlung1",
                                                              "Weitere Gründe für die empfohlene Versorgung");
            // All the free-text reason fields share the length limit of BT_Grund.Beschreibung.
            efiWeitereGruendeEmpfehlung.SetMaxLaenge("Beschreibung", typeof(BT_Grund));
            efiWeitereGruendeEmpfehlung.AddTo(expander, GetWertEfiBegruendungKundenentscheidungAbschluss, SetWertEfiBegruendung, true);

            // Added only when an insured person exists and is not an employee. This test does not
            // depend on the controlling-shareholder test below, so both checkboxes can appear
            // together.
            if (vsPerson != null && !vsPerson.IstAngestellt())
                BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung(
                    "GeschaeftsfuehrerKeinePersonengesellschafter",
                    "Bei Geschäftsführern handelt es sich nicht um Personengesellschafter, da diese keine steuerlichen " +
                    "Vorteile aus einer bAV haben.",
                    false).AddTo(expander, GetWertEfiBegruendungKundenentscheidungAbschluss, SetWertEfiBegruendung, true);

            // Added only for an insured person who is a controlling shareholder-managing director
            // (beherrschender Gesellschafter-Geschäftsführer). Like the checkbox above, it is
            // written through SetWertEfiBegruendung.
            if (vsPerson != null && vsPerson.IstBeherrschenderGgf())
                BT_ErfassungsfeldFabrik
                    .InfoBoolCheckboxLabelMitVorbelegung("BeherrschendeGgfKeineInsolvenzsicherung",
                                                         "Beherrschende Gesellschafter-Geschäftsführer unterliegen nicht " +
                                                         "der gesetzlichen Insolvenzsicherung.", false)
                    .AddTo(expander, GetWertEfiBegruendungKundenentscheidungAbschluss, SetWertEfiBegruendung, true);

            BT_ErfassungsfeldInfo<String> efiBesonderheiten = BT_ErfassungsfeldFabrik.InfoString("Besonderheiten", "Weitere besprochene Besonderheiten");
            efiBesonderheiten.SetMaxLaenge("Beschreibung", typeof(BT_Grund));
            // Unlike the checkboxes and the reason text above, the Besonderheiten fields are added
            // with a getter only and no setter.
            efiBesonderheiten.AddTo(expander, GetWertEfiBegruendungKundenentscheidungAbschluss);

            if (effektiverBavProdukt != null)
            {
                // The extra notes field appears only for a bAV financed by salary conversion
                // (Entgeltumwandlung) or by mixed financing (Mischfinanzierung).
                if (effektiverBavProdukt.IstEntgeltumwandlungBav() || effektiverBavProdukt.IstMischfinanzierteBav())
                {
                    BT_ErfassungsfeldInfo<String> efiBesonderheitenEntgeltMischfin = BT_ErfassungsfeldFabrik.InfoString("BesonderheitenEntgeltMischfin",
                                                                      "Weitere besprochene Besonderheiten Entgeltumwandlung / Mischfinanzierung");
                    efiBesonderheitenEntgeltMischfin.SetMaxLaenge("Beschreibung", typeof(BT_Grund));
                    efiBesonderheitenEntgeltMischfin.AddTo(expander, GetWertEfiBegruendungKundenentscheidungAbschluss);
                }
            }


            // The label is built by appending text. With a product whose
            // BavDurchfuehrungswegText(false) returns "Direktversicherung", the label becomes
            // "Weitere besprochene Besonderheiten Direktversicherung". Without a product, the
            // label keeps its trailing space and gets nothing appended.
            String beschreibungDurchfuehrungsweg = "Weitere besprochene Besonderheiten ";
            if (effektiverBavProdukt != null)
                beschreibungDurchfuehrungsweg += effektiverBavProdukt.BavDurchfuehrungswegText(false);

            BT_ErfassungsfeldInfo<String> efiBesonderheitenDurchfuehrungsweg = BT_ErfassungsfeldFabrik.InfoString("BesonderheitenDurchfuehrungsweg", beschreibungDurchfuehrungsweg);
            efiBesonderheitenDurchfuehrungsweg.SetMaxLaenge("Beschreibung", typeof(BT_Grund));
            efiBesonderheitenDurchfuehrungsweg.AddTo(expander, GetWertEfiBegruendungKundenentscheidungAbschluss);
        }

        /// <summary>
        /// Adds the customer-decision block as a bold sub-group inside the given expander.
        /// </summary>
        void AddKundenentscheidungArbeitgeberEfi(BT_ErfassungsfeldInfo expander)
        {
            BT_ErfassungsfeldInfo expanderKundenentscheidung =
                BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("OberpunktKundenentscheidung", "Kundenentscheidung");
            expanderKundenentscheidung.AddTo(expander);

            // Einverständnis
            BT_ErfassungsfeldInfo<Boolean?> efiEinverstaendnis = BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung(
                "Einverstaendnis", "Der Kunde ist mit der Empfehlung einverstanden", true);
            // UpdateNoetig is set on this field only. The set of fields below depends on its
            // value, so those fields exist only when the value was false at build time.
            efiEinverstaendnis.UpdateNoetig = true;
            efiEinverstaendnis.AddTo(expanderKundenentscheidung, GetWertEfiBegruendungKundenentscheidungAbschluss,
                SetWertEfiKundenentscheidungArbeitgeber, true);

            // Only an explicit false adds the "customer does not want" part. A value of true, or
            // null, adds nothing beyond the consent field, which defaults to true.
            if (efiEinverstaendnis.Wert == false)
            {
                BT_ErfassungsfeldInfo ueberschriftGegenEmpfehlung = BT_ErfassungsfeldFabrik.InfoOberpunkt(
                    "OberpunktGegenEmpfehlungDesBeraters", "Der Kunde möchte nicht:");
                ueberschriftGegenEmpfehlung.AddKennzeichen(BT_Kennzeichen.KeineLinie);
                ueberschriftGegenEmpfehlung.AddTo(expanderKundenentscheidung);

                // Beitragsbefreiung BU
                BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("BeitragsbefreiungBu", "Beitragsbefreiung BU")
                    .AddTo(expanderKundenentscheidung, GetWertEfiBegruendungKundenentscheidungAbschluss);

                // Rente bei BU
                BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("RenteBu", "Rente bei BU")
                    .AddTo(expanderKundenentscheidung, GetWertEfiBegruendungKundenentscheidungAbschluss);

                // Einschluss Dynamik
                BT_ErfassungsfeldInfo<Boolean?> efiEinschlussDynamik = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel(
                    "EinschlussDynamik", "Einschluss Dynamik");
                // Marks the last checkbox of this group with GruppeOhneExpander, as is done for
                // Aushang and PersGespraech.
                efiEinschlussDynamik.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
                efiEinschlussDynamik.AddTo(expanderKundenentscheidung, GetWertEfiBegruendungKundenentscheidungAbschluss);

                // Gegen Empfehlung des Beraters
                BT_ErfassungsfeldInfo<String> efiGegenEmpfehlung = BT_ErfassungsfeldFabrik.InfoString(
                    "GegenEmpfehlungDesBeraters", "Der Kunde möchte nicht:");
                // The free-text rejection field repeats the label of the heading above it and uses
                // the length limit of BT_Grund.Beschreibung.
                efiGegenEmpfehlung.SetMaxLaenge("Beschreibung", typeof(BT_Grund));
                efiGegenEmpfehlung.AddTo(expanderKundenentscheidung, GetWertEfiBegruendungKundenentscheidungAbschluss);
            }
        }

        /// <summary>
        /// Adds the block with the agreed next steps. It covers the form of the bAV, how employees
        /// will be informed, further agreements, the place, time and date of the conversation, and,
        /// when pruefen is set, a check of the conversation times.
        /// </summary>
        void AddWeiteresVorgehenEfi(BT_ErfassungsfeldInfo expander, bool pruefen)
        {
            BT_ErfassungsfeldInfo expanderAbschluss =
                BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("UeberschriftAbschluss", "Vereinbarung zum weiteren Vorgehen");
            expanderAbschluss.AddTo(expander);

            // Einzuführende bAV
            BT_ErfassungsfeldInfo<String> efiEinzufuehrendeBav = BT_ErfassungsfeldFabrik.InfoComboBox(
                "EinzufuehrendeBav", "Die einzuführende bAV wird geregelt durch",
                BT_EinzufuehrendeBavInfo.GetAuswahlliste());
            // Without a stored value, the combo box starts on Einzelzusage.
            efiEinzufuehrendeBav.StandardWert = BT_EinzufuehrendeBavInfo.Einzelzusage.Schluessel;
            efiEinzufuehrendeBav.AddTo(expanderAbschluss, GetWertEfiBegruendungKundenentscheidungAbschluss, SetWertEfiAbschluss, true);
            
            #region EfiBeschaeftigteInformieren

            // This heading is marked KeineLinie and only groups the three checkboxes that follow.
            // It is not their parent: the checkboxes are added to expanderAbschluss.
            BT_ErfassungsfeldInfo ueberschriftEfiBeschaeftigteInformieren = BT_ErfassungsfeldFabrik.InfoOberpunkt(
                "OberpunktBeschaeftigteInformieren", "Wie sollen die Beschäftigten informiert werden?");
            ueberschriftEfiBeschaeftigteInformieren.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            ueberschriftEfiBeschaeftigteInformieren.AddTo(expanderAbschluss);

            // Schriftliche Mitarbeiterinformation
            BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("SchriftlicheInformation", "Schriftliche Mitarbeiterinformation")
                .AddTo(expanderAbschluss, GetWertEfiBegruendungKundenentscheidungAbschluss,
                SetWertEfiAbschluss, true);

            // Präsentation vor den Mitarbeitern
            BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("Praesentation", "Präsentation vor den Mitarbeitern").
                AddTo(expanderAbschluss, GetWertEfiBegruendungKundenentscheidungAbschluss);

            // Persönliches Beratungsgespräch mit den Mitarbeitern
            BT_ErfassungsfeldInfo<Boolean?> efiPersGespraech = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel(
                "PersGespraech", "Persönliches Beratungsgespräch mit den Mitarbeitern");
            // PersGespraech is the last checkbox of the run, so it is the one that gets
            // GruppeOhneExpander.
            efiPersGespraech.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
            efiPersGespraech.AddTo(expanderAbschluss, GetWertEfiBegruendungKundenentscheidungAbschluss);

            #endregion

            #region weitere Vereinbarungen

            // Weitere Vereinbarungen
            BT_ErfassungsfeldInfo<String> efiWeitereVereinbarungen =
                BT_ErfassungsfeldFabrik.InfoString("WeitereVereinbarungen", "Weitere Vereinbarungen zur Vorgehensweise");
            // The length limit comes from BT_BeratungArbeitgeber.WeitereVereinbarungen.
            efiWeitereVereinbarungen.SetMaxLaenge("WeitereVereinbarungen", typeof(BT_BeratungArbeitgeber));
            efiWeitereVereinbarungen.AddTo(expanderAbschluss, GetWertEfiBegruendungKundenentscheidungAbschluss);

            // Zusätzliche Hinweise
            BT_ErfassungsfeldInfo<String> efiZusaetzlicheHinweise =
                BT_ErfassungsfeldFabrik.InfoString("ZusaetzlicheHinweise", "Zusätzliche Hinweise");
            // Zusätzliche Hinweise takes its length limit from BT_Beratung.Hinweise, not from
            // BT_BeratungArbeitgeber.
            efiZusaetzlicheHinweise.SetMaxLaenge("Hinweise", typeof(BT_Beratung));
            efiZusaetzlicheHinweise.AddTo(expanderAbschluss, GetWertEfiBegruendungKundenentscheidungAbschluss);

            // Ort des Beratungsgespräches
            BT_ErfassungsfeldInfo<String> efiOrt = BT_ErfassungsfeldFabrik.InfoComboBox("OrtDerBeratungAuswahl", "Ort des Gesprächs",
                                  BT_GespraechsortAuswahlInfo.ListeFuerBeratungsbogenBav());
            // Without a stored value, the location defaults to BeimKunden. In that case the
            // free-entry field below starts hidden.
            efiOrt.StandardWert = BT_GespraechsortAuswahlInfo.BeimKunden.Schluessel;
            efiOrt.AddTo(expanderAbschluss, GetWertEfiBegruendungKundenentscheidungAbschluss, SetWertEfiAbschluss, true);

            // The free-text location "Wo?" belongs with the combo box. It is meant only for the
            // FreieEingabe choice.
            BT_ErfassungsfeldInfo<String> efi = BT_ErfassungsfeldFabrik.InfoString("OrtDerBeratungFreieEingabe", "Wo?");
            // Compares with the combo box's value once it is attached. Any choice other than
            // FreieEingabe, including null, hides the free-text field and removes its setter.
            if (efiOrt.Wert != BT_GespraechsortAuswahlInfo.FreieEingabe.Schluessel)
                BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetter(efi);
            // The length limit comes from BT_Beratung.OrtDerBeratung.
            efi.SetMaxLaenge("OrtDerBeratung", typeof(BT_Beratung));
            efi.AddTo(expanderAbschluss, GetWertEfiBegruendungKundenentscheidungAbschluss);

            // Builds the condition that links the free-text field to the combo box value equalling
            // FreieEingabe. The condition is kept in a variable so that an extra instruction can
            // be added before it is registered.
            BT_BedingungGenerator ort =
                BT_BedingungFabrik.
                    DelUnsichtbar(efiOrt.Schluessel, BT_Vergleich.Gleich, BT_GespraechsortAuswahlInfo.FreieEingabe.Schluessel,
                                  efi.Schluessel);
            // When the condition is false, SetNull is also called on the free-text field. For
            // example, switching from FreieEingabe to BeimKunden clears any place typed earlier,
            // so no outdated text stays in the data.
            ort.AnweisungenFalse.Add(
                new BT_Anweisung(efi.Schluessel, BT_Zugriff.Delegateaufruf, BT_Methode.SetNull, null));
            // The condition is registered only after the SetNull instruction has been added, so
            // the registered condition includes that instruction.
            BT_DMSchnittstelleErweiterungen.AddBedingung(expanderAbschluss, ort);
            
            // Gesprächsdauer
            BT_ErfassungsfeldInfo gespraechsdauer = BT_BasisEfiFactory.GruppeGespraechsdauerVonBisEfi;
            gespraechsdauer.AnzeigeText = "Gesprächszeit von - bis";
            gespraechsdauer.AddTo(expanderAbschluss);
            // The start and end fields are attached to the gespraechsdauer group, not directly to
            // expanderAbschluss.
            BT_ErfassungsfeldInfo<DateTime?> efiGespraechBeginn = BT_BasisEfiFactory.GespraechsdauerBeginnEfi;
            // The start field from the factory is made required here. The end field below is
            // created as required by InfoDatumPflicht.
            efiGespraechBeginn.PflichtFeld = true;
            efiGespraechBeginn.AddTo(gespraechsdauer, GetWertEfiBegruendungKundenentscheidungAbschluss,
                SetWertEfiAbschluss, true);
            
            // Gesprächsende            
            BT_ErfassungsfeldFabrik.InfoDatumPflicht("GespraechEnde", "Dauer des Gesprächs (bis)").
                AddTo(gespraechsdauer, GetWertEfiBegruendungKundenentscheidungAbschluss, SetWertEfiAbschluss, true);

            // Gespraechsdatum
            BT_ErfassungsfeldFabrik.InfoDatumPflicht("Gespraechsdatum", "Tag des Gesprächs").AddTo(expanderAbschluss,
                GetWertEfiBegruendungKundenentscheidungAbschluss,
                SetWertAbschluss, true);
            #endregion

            // The time check runs only when the caller asks for it. With no
            // BT_BeratungArbeitgeber, or with either time missing, no message is added.
            if (pruefen)
            {
                // The argument false is passed here, while the existing-contract section calls
                // GetBestehenderBavVertrag with true.
                BT_BeratungArbeitgeber ba = GetBeratungArbeitgeber(false);
                if (ba != null)
                {
                    if (ba.GespraechBeginn_DateTime != null)
                    {
                        if (ba.GespraechEnde_DateTime != null)
                        {
                            DateTime beginn = ba.GespraechBeginn_DateTime.Value;
                            DateTime ende = ba.GespraechEnde_DateTime.Value;

                            // DateTime.Compare returns a positive number only when the start is
                            // later than the end. For example, a start of 10:30 and an end of
                            // 10:00 gives a positive result and produces the error, while equal
                            // times give 0 and pass.
                            int ergebnis = DateTime.Compare(beginn, ende);

                            if (ergebnis > 0)
                            {
                                // The error message is attached to the time-range group rather
                                // than to a single date field, so it refers to both times
                                // together.
                                BT_DMSchnittstelleErweiterungen.AddMeldung(
                                    gespraechsdauer, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                                                                                                         BT_ST_Meldungsart.
                                                                                                                             Fehler,
                                                                                                                         BT_ST_Meldung.
                                                                                                                             FehlerFelderAuswerten,
                                                                                                                         "Der Gesprächsbeginn muss vor dem Gesprächsende liegen."));


                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the employee-interview part of the form. The client details and the
        /// recommendation, reason and decision sections are added to the new group, and pruefen is
        /// passed on to the second of these.
        /// </summary>
        void AddBeratungsbogenArbeitnehmer(BT_ErfassungsfeldInfo expander, bool pruefen)
        {
            // The group is created here but attached to the parent expander only after it has been
            // filled, which is the reverse of the order used in
            // AddBegruendungKundenentscheidungAbschluss.
            BT_ErfassungsfeldInfo expanderAG = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnBeratungsbogen", "Beratungsbogen Arbeitnehmergespräch");

            AddKundenangaben(expanderAG);

            AddEmpfehlungBegruendungKundenentscheidung(expanderAG, pruefen);

            expanderAG.AddTo(expander);
        }


    }
}
