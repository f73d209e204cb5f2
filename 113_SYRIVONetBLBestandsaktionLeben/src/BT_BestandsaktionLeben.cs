namespace SYRIVO.Net.BL.BestandsaktionLeben
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Basis.Properties;
    using BestandsaktionLebenBasis;
    using DM.Bipro.Partner;
    using DM.Bipro.Datentypen;
    using Global;
    using Global.Logging;
    using Global.Meldung;
    using Leben;
    using DM.Bipro.Tarifierung;
    using DM.Bipro.Allgemein;
    using System.Reflection;

    /// <summary>
    /// Businessklasse zum Generieren von Antragsdokumenten und Umsetzen einer Bestandsaktion
    /// zum Berechnen der Beiträge und Versicherungssummen
    /// </summary>
    public class BT_BestandsaktionLeben : BT_Leben, BT_IBestandsaktionLebenWebService, BT_IBestandsaktionMelleNortenServiceDependencyInjektion
    {
        /// <summary>
        /// Abgeleiteter Fehlerhinweis.
        /// </summary>
        private const string FehlerHinweis = "Fehler bei";

        /// <summary>
        /// Der Datenraummanipulierer.
        /// </summary>
        private BT_IBestandsaktionMelleNortenService dataService;

        /// <summary>
        /// Die Eigenschaft Datenservice.
        /// </summary>
        public BT_IBestandsaktionMelleNortenService DatenService
        {
            get
            {
                return this.dataService;
            }

            set
            {
                // There is no null check. A null value set here makes every data service call
                // below fail with an exception that is then logged and rethrown.
                this.dataService = value;
            }        
        }

        /// <summary>
        /// Initializes a default instance of the <see cref="BT_BestandsaktionLeben"/> class.
        /// </summary>
        public BT_BestandsaktionLeben()
        {
            // The parameterless constructors take the data service from the global configuration.
            // Use the configuration-element constructor to choose another source.
            this.DatenService = BT_BestandsaktionLebenBasisFactory.ResolveMelleNortenService(BT_DatenbasisKonfiguration.DatenbasisKonfiguration);
        }

        /// <summary>
        /// Initializes a default instance of the <see cref="BT_BestandsaktionLeben"/> class.
        /// </summary>
        /// <param name="taa">
        /// Das Taa.
        /// </param>
        public BT_BestandsaktionLeben(BT_TAA taa)
            : base(taa)
        {
            // The base class is built with the given TAA, but the data service still comes from
            // the global configuration.
            this.DatenService = BT_BestandsaktionLebenBasisFactory.ResolveMelleNortenService(BT_DatenbasisKonfiguration.DatenbasisKonfiguration);
        }

        /// <summary>
        /// Initializes a default instance of the <see cref="BT_BestandsaktionLeben"/> class.
        /// </summary>
        /// <param name="bestandsaktionMelleNortenbasisKonfigurationsElement">
        /// The datenbasis konfigurations element.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Tritt ein, wenn kein Konfigurationselement übergeben wird.
        /// </exception>
        public BT_BestandsaktionLeben(BT_BestandsaktionMelleNortenbasisKonfigurationsElement bestandsaktionMelleNortenbasisKonfigurationsElement)
        {
            if (bestandsaktionMelleNortenbasisKonfigurationsElement == null)
            {
                // The configuration element is required here, unlike the other constructors, which
                // never receive one.
                throw new ArgumentNullException("bestandsaktionMelleNortenbasisKonfigurationsElement");
            }

            // The data service is resolved only from the element passed in. It can still be
            // replaced later through the DatenService property.
            this.DatenService = BT_BestandsaktionLebenBasisFactory.ResolveMelleNortenService(bestandsaktionMelleNortenbasisKonfigurationsElement);
        }

        /// <summary>
        /// Versucht KundenVorvertragsdaten zu holen.
        /// </summary>
        /// <param name="kundenSatzId">
        /// Identifikations-Guid der letzten Versionsdatei.
        /// </param>
        /// <param name="vorvertrage">
        /// Liefert eine Liste einses Kunden.
        /// </param>
        /// <returns>
        /// true, wenn erfolgreich, ansonsten false.
        /// </returns>
        /// <exception cref="Exception">
        /// Wird durchgereicht.
        /// </exception>
        public bool TryHoleVorvertraege(string kundenSatzId, out List<BT_BestandsaktionLebenVorvertragsdatenTransferObjekt> vorvertrage)
        {
            try
            {
                // The guard sits inside the try, so a missing kundenSatzId is also logged before
                // it propagates.
                BT_ArgumentGuard.RequireNotNullOrEmpty(kundenSatzId, "kundenSatzId");

                return this.DatenService.TryHoleVorvertraege(kundenSatzId, out vorvertrage);
            }
            catch (Exception ex)
            {
                // This logs under the method name and rethrows. So the Try methods still throw
                // when a failure is an exception; false comes only from the data service or the
                // generator itself.
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLebenClient, ex, FehlerHinweis + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Versucht KundenVorvertragsdaten zu speichern.
        /// </summary>
        /// <param name="datenobjekt">
        /// ETo vom Fat-Client.
        /// </param>
        /// <returns>
        /// true, wenn erfolgreich, ansonsten false.
        /// </returns>
        /// <exception cref="Exception">
        /// Wird durchgereicht.
        /// </exception>
        public bool TrySpeichereVorvertrag(BT_BestandsaktionLebenVorvertragsdatenTransferObjekt datenobjekt)
        {
            try
            {
                // A null datenobjekt is rejected here and logged, and it is not passed on to the
                // data service.
                BT_ArgumentGuard.RequireNotNull(datenobjekt, "datenobjekt");

                return this.DatenService.TrySpeichereVorvertrag(datenobjekt);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLebenClient, ex, FehlerHinweis + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Versucht KundenVorvertragsdaten zu speichern.
        /// </summary>
        /// <param name="vorvertraege">
        /// Ein oder mehrere Vorvertragsdaten als ETO.
        /// </param>
        /// <returns>
        /// true, wenn erfolgreich, ansonsten false.
        /// </returns>
        /// <exception cref="Exception">
        /// Wird durchgereicht.
        /// </exception>
        public bool TrySpeichereVorvertraege(List<BT_BestandsaktionLebenVorvertragsdatenTransferObjekt> vorvertraege)
        {
            try
            {
                // Only null is checked. An empty list is handed to the data service unchanged.
                BT_ArgumentGuard.RequireNotNull(vorvertraege, "vorvertraege");

                return this.DatenService.TrySpeichereVorvertraege(vorvertraege);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLebenClient, ex, FehlerHinweis + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Speichert eine Aktionsmeldung.
        /// </summary>
        /// <param name="idBerechnungsdurchlauf">
        /// Die Id des Berechnungsdurchlaufs.
        /// </param>
        /// <param name="fehlerbeschreibung">
        /// Der Fehlerbeschreibungstext.
        /// </param>
        /// <param name="zeilenNr">
        /// Die Zeilennummer.
        /// </param>
        /// <param name="name">
        /// Der Nachname des Kunden.
        /// </param>
        /// <param name="vorname">
        /// Der Vorname des Kunden.
        /// </param>
        public void TrySchreibeAktionsFehlerUndHinweis(string idBerechnungsdurchlauf, string fehlerbeschreibung, string zeilenNr, string name, string vorname)
        {
            try
            {
                // Only the run id is checked. The error text, row number and names may be null or
                // empty and are forwarded as given.
                BT_ArgumentGuard.RequireNotNullOrEmpty(idBerechnungsdurchlauf, "idBerechnungsdurchlauf");

                // Each call creates a fresh generator and gives it this instance's data service,
                // so no generator state is carried between calls.
                var aktionsgenerator = new BT_BestandsaktionLebenAktionsGenerator();
                ((BT_IBestandsaktionMelleNortenServiceDependencyInjektion)aktionsgenerator).DatenService = this.DatenService;

                ((BT_IBestandsaktionLebenAktionsGenerator)aktionsgenerator).TrySchreibeAktionsFehlerUndHinweis(idBerechnungsdurchlauf, fehlerbeschreibung, zeilenNr, name, vorname);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLebenClient, ex, FehlerHinweis + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Versucht Antragsdokumente zu erzeugen.
        /// </summary>
        /// <param name="geschaeftsvorgangMitParametern">
        /// Der Geschaeftsvorgang mit den Parametern für die Bestandsaktion.
        /// </param>
        /// <param name="geschaeftsvorgangOnTheFlyBestandsaktion">
        /// Der Geschaeftsvorgang für die OnTheFlyBestandsaktion.
        /// </param>
        /// <param name="pdfOutput">
        /// Ausgabe als PDF.
        /// </param>
        /// <param name="calnedexDatei">
        /// TRansferobjekt für die CalneDex-Datei.
        /// </param>
        /// <param name="vorgabeWert">
        /// Die vorgabeWert.
        /// </param>
        /// <param name="beitrag">
        /// Die beitrag.
        /// </param>
        /// <param name="rueckgabeWert">
        /// Die rueckgabeWert.
        /// </param>
        /// <param name="meldung">
        /// Die meldung.
        /// </param>
        /// <param name="idBerechnungsdurchlauf">
        /// Die idBerechnungsdurchlauf.
        /// </param>
        /// <returns>
        /// true, wenn erfolgreich, ansonsten false.
        /// </returns>
        /// <exception cref="Exception">
        /// Wird durchgereicht.
        /// </exception>
        public bool TryErzeugeAktionsdokumente(BT_Geschaeftsvorgang geschaeftsvorgangMitParametern, BT_Geschaeftsvorgang geschaeftsvorgangOnTheFlyBestandsaktion, out BT_BestandsaktionMelleNorteiTransferObjekt pdfOutput, out BT_BestandsaktionMelleNorteiTransferObjekt calnedexDatei, out decimal vorgabeWert, out decimal beitrag, out decimal rueckgabeWert, out string meldung, string idBerechnungsdurchlauf = "")
        {
            try
            {
                // Both business cases are required. The first carries the campaign parameters, the
                // second is the on-the-fly case.
                BT_ArgumentGuard.RequireNotNull(geschaeftsvorgangMitParametern, "geschaeftsvorgangMitParametern");
                BT_ArgumentGuard.RequireNotNull(geschaeftsvorgangOnTheFlyBestandsaktion, "geschaeftsvorgangOnTheFlyBestandsaktion");

                var aktionsgenerator = new BT_BestandsaktionLebenAktionsGenerator();
                ((BT_IBestandsaktionMelleNortenServiceDependencyInjektion)aktionsgenerator).DatenService = this.DatenService;

                // The explicit interface cast is needed to reach this member. The optional run id
                // is passed on unchanged.
                return ((BT_IBestandsaktionLebenAktionsGenerator)aktionsgenerator).TryErzeugeAktionsdokumente(geschaeftsvorgangMitParametern, geschaeftsvorgangOnTheFlyBestandsaktion, out pdfOutput, out calnedexDatei, out vorgabeWert, out beitrag, out rueckgabeWert, out meldung, idBerechnungsdurchlauf);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLebenClient, ex, FehlerHinweis + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Versucht eine Bestandsaktion auszuführen.
        /// </summary>
        /// <param name="geschaeftsvorgang">
        /// Der Geschaeftsvorgang.
        /// </param>
        /// <param name="aktionsIdentifier">
        /// Die Aktion für die Berechnung.
        /// </param>
        /// <param name="beitrag">
        /// Der Beitrag.
        /// </param>
        /// <param name="meldung">
        /// Die meldung.
        /// </param>
        /// <returns>
        /// true, wenn erfolgreich, ansonsten false.
        /// </returns>
        /// <exception cref="Exception">
        /// Wird durchgereicht.
        /// </exception>
        public bool TryBerechneAktion(BT_Geschaeftsvorgang geschaeftsvorgang, string aktionsIdentifier, out decimal beitrag, out string meldung)
        {
            try
            {
                BT_ArgumentGuard.RequireNotNull(geschaeftsvorgang, "geschaeftsvorgang");
                // An empty action identifier is rejected before any generator is created.
                BT_ArgumentGuard.RequireNotNullOrEmpty(aktionsIdentifier, "aktionsIdentifier");

                var aktionsgenerator = new BT_BestandsaktionLebenAktionsGenerator();
                ((BT_IBestandsaktionMelleNortenServiceDependencyInjektion)aktionsgenerator).DatenService = this.DatenService;

                // This overload returns only the premium. The other two overloads also return the
                // sum insured and the preset value from the same generator.
                return aktionsgenerator.TryBerechneAktion(geschaeftsvorgang, aktionsIdentifier, out beitrag, out meldung);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLebenClient, ex, FehlerHinweis + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Versucht eine Bestandsaktion auszuführen.
        /// </summary>
        /// <param name="geschaeftsvorgang">
        /// Der Geschaeftsvorgang.
        /// </param>
        /// <param name="aktionsIdentifier">
        /// Die Aktion für die Berechnung.
        /// </param>
        /// <param name="beitrag">
        /// Der Beitrag.
        /// </param>
        /// <param name="rueckgabeWert">
        /// Die Versicherungssumme.
        /// </param>
        /// <param name="meldung">
        /// Die meldung.
        /// </param>
        /// <returns>
        /// true, wenn erfolgreich, ansonsten false.
        /// </returns>
        /// <exception cref="Exception">
        /// Wird durchgereicht.
        /// </exception>
        public bool TryBerechneAktion(BT_Geschaeftsvorgang geschaeftsvorgang, string aktionsIdentifier, out decimal beitrag, out decimal rueckgabeWert, out string meldung)
        {
            try
            {
                BT_ArgumentGuard.RequireNotNull(geschaeftsvorgang, "geschaeftsvorgang");
                BT_ArgumentGuard.RequireNotNullOrEmpty(aktionsIdentifier, "aktionsIdentifier");

                var aktionsgenerator = new BT_BestandsaktionLebenAktionsGenerator();
                ((BT_IBestandsaktionMelleNortenServiceDependencyInjektion)aktionsgenerator).DatenService = this.DatenService;

                return aktionsgenerator.TryBerechneAktion(geschaeftsvorgang, aktionsIdentifier, out beitrag, out rueckgabeWert, out meldung);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLebenClient, ex, FehlerHinweis + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Versucht eine Bestandsaktion auszuführen.
        /// </summary>
        /// <param name="geschaeftsvorgang">
        /// Der Geschaeftsvorgang.
        /// </param>
        /// <param name="aktionsIdentifier">
        /// Die Aktion für die Berechnung.
        /// </param>
        /// <param name="vorgabeWert">
        /// Der Vorgabewert.
        /// </param>
        /// <param name="rueckgabeWert">
        /// Die Versicherungssumme.
        /// </param>
        /// <param name="beitrag">
        /// Der Beitrag.
        /// </param>
        /// <param name="meldung">
        /// Die meldung.
        /// </param>
        /// <returns>
        /// true, wenn erfolgreich, ansonsten false.
        /// </returns>
        /// <exception cref="Exception">
        /// Wird durchgereicht.
        /// </exception>
        public bool TryBerechneAktion(BT_Geschaeftsvorgang geschaeftsvorgang, string aktionsIdentifier, out decimal vorgabeWert, out decimal beitrag, out decimal rueckgabeWert, out string meldung)
        {
            try
            {
                BT_ArgumentGuard.RequireNotNull(geschaeftsvorgang, "geschaeftsvorgang");
                BT_ArgumentGuard.RequireNotNullOrEmpty(aktionsIdentifier, "aktionsIdentifier");

                var aktionsgenerator = new BT_BestandsaktionLebenAktionsGenerator();
                ((BT_IBestandsaktionMelleNortenServiceDependencyInjektion)aktionsgenerator).DatenService = this.DatenService;

                return aktionsgenerator.TryBerechneAktion(geschaeftsvorgang, aktionsIdentifier, out vorgabeWert, out beitrag, out rueckgabeWert, out meldung);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLebenClient, ex, FehlerHinweis + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Speichert den Geschaeftsvorgang im XML-Format in einem definierten Pfad.
        /// </summary>
        /// <param name="tempPfad">
        /// Das Tempverzeichnis.
        /// </param>
        /// <param name="dateiname">
        /// Der zu verwendende Dateiname.
        /// </param>
        /// <param name="fullQualifiedDateiName">
        /// Der Pfad + Dateiname der erzeugten Datei.
        /// </param>
        /// <returns>
        /// false bei Fehlern.
        /// </returns>
        /// <exception cref="Exception">
        /// Wird durchgereicht.
        /// </exception>
        /// <exception cref="BT_Exception">
        /// Filtert <see cref="Exception"/> und wirft ggf sprechende <see cref="BT_Exception"/>.
        /// </exception>
        public bool SpeichereBiPRO(string tempPfad, string dateiname, out string fullQualifiedDateiName)
        {
            // The out value is initialised before the try so it is defined even when the catch
            // throws.
            fullQualifiedDateiName = string.Empty;
            // The path is combined before the guards run. A null tempPfad or dateiname therefore
            // throws from Path.Combine outside the try block, not as a BT_Exception.
            string strTempPfadTarif = System.IO.Path.Combine(tempPfad, dateiname);
            bool ret = false;

            try
            {
                BT_ArgumentGuard.RequireNotNullOrEmpty(tempPfad, "tempPfad");
                BT_ArgumentGuard.RequireNotNullOrEmpty(dateiname, "dateiname");

                // Every exception from here on, including guard failures, reaches the caller as a
                // BT_Exception with message ERipro31. The method never returns false through the
                // catch.
                this.XmlSchreiben(strTempPfadTarif);

                // This is assigned only after the write succeeds. On an exception the caller keeps
                // the empty value set at the start.
                fullQualifiedDateiName = strTempPfadTarif;

                ret = true;
            }
            catch (Exception ex)
            {
                // Ex mit aussagekräftiger Beschreibung.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.ERipro31, string.Format("{0} {1}", Resource.FehlerSerialisierung, ex.Message)));
            }

            return ret;
        }

        /// <summary>
        /// Bestueckt einen übergebenen Kunden mit dessen Daten.
        /// </summary>
        /// <param name="person">
        /// Der Partner.
        /// </param>
        /// <remarks> Familienstand, Geschlecht, Name, Vorname und Geburtsdatum  sind belegt.</remarks>  
        public void BestueckeMusterVersichertePerson(ref BT_Person person)
        {
            // When person is null the call does nothing and throws nothing. The ref parameter is
            // never reassigned; only the existing object is changed.
            if (person != null)
            {
                person.Familienstand = BT_ST_Familienstand.Verwitwet_4;
                person.Geschlecht = BT_ST_Geschlecht.Maennlich_1;
                // The birth date is relative to the current time, including time of day. The
                // sample person is therefore exactly 30 on the day of the call, and results based
                // on age can differ from day to day.
                person.Geburtsdatum_DateTime = DateTime.Now.AddYears(-30);

                person.Name = "Mustermann";
                person.Vorname = "Maximilian";

                // Die Einkommenseigenschaft sollte nur bei besonderen Sparten verwendet werden. Sonst wird es bei Ablehnung zum Qualitätskennzeichen werden.
                person.SetBeruf("Kaufmann/Kauffrau, allgemein");
                person.SetStellungImBeruf(BT_EnumStellungImBerufBasis.Angestellter_01);
                // The gross annual income is set explicitly to 0, not left unset.
                person.SetEinkommenBruttoJahr(00);
            }
        }

        /// <summary>
        /// Bestueckt einen übergebenen Kunden mit dessen Daten nach Bieneermaja.
        /// </summary>
        /// <param name="person">Der Partner.</param>
        public void BestueckeMusterVersichertePersonBieneMaja(ref BT_Person person)
        {
            // A null person is ignored, as in the other sample methods.
            if (person != null)
            {
                person.Familienstand = BT_ST_Familienstand.Verwitwet_4;
                person.Geschlecht = BT_ST_Geschlecht.Maennlich_1;
                // This is a child of four years at call time, which matches the child occupation
                // and the non-employed status set below. No income is set for this variant.
                person.Geburtsdatum_DateTime = DateTime.Now.AddYears(-4);

                person.Name = "Mustermann";
                person.Vorname = "Maximilian";
                person.SetBeruf(BT_PersonBeruf.BerufKind);
                person.SetStellungImBeruf(BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14);
            }
        }

        /// <summary>
        /// Bestueckt einen übergebenen Kunden mit dessen Daten.
        /// </summary>
        /// <param name="person">
        /// Der Partner.
        /// </param>
        /// <remarks> Familienstand, Geschlecht, Name, Vorname und Geburtsdatum  sind belegt.</remarks>
        public void BestueckeMusterVersicherungsnehmerBieneMaja(ref BT_Person person)
        {
            // A null person leaves nothing changed and raises no error.
            if (person != null)
            {
                person.Familienstand = BT_ST_Familienstand.Verwitwet_4;
                person.Geschlecht = BT_ST_Geschlecht.Maennlich_1;
                // This sample policyholder has the same data as the adult sample insured person
                // except for the first name.
                person.Geburtsdatum_DateTime = DateTime.Now.AddYears(-30);

                person.Name = "Mustermann";
                person.Vorname = "Karl";

                person.SetBeruf("Kaufmann/Kauffrau, allgemein");
                person.SetStellungImBeruf(BT_EnumStellungImBerufBasis.Angestellter_01);
                person.SetEinkommenBruttoJahr(00);
            }
        }

        /// <summary>
        /// Speichert den Geschaeftsvorgang im XML-Format in einem stream.
        /// </summary>
        /// <param name="bytes">
        /// Der byte Stream.
        /// </param>
        /// <returns>
        /// true, wenn erfolgreich, ansonsten false.
        /// </returns>
        /// <exception cref="Exception">
        /// Wird durchgereicht.
        /// </exception>
        public bool TrySpeichereBiPROToByteArray(out byte[] bytes)
        {
            // The out parameter is set first so it has a defined value (null) on every path,
            // including the false return.
            bytes = null;
            bool ret = false;

            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // The flag must be set before AktionenVorCalneDexDateiErzeugung and XmlSchreiben
                    // run, because both belong to the base class and may check it. In the code
                    // shown it is never reset, so it stays true on this instance after the call.
                    base.AufrufAusBestandsaktion = true;

                    // This runs only on the byte array path. SpeichereBiPRO writes the file
                    // without this preparation step and without setting the flag, so the two
                    // exports are not interchangeable.
                    base.AktionenVorCalneDexDateiErzeugung();

                    // When XmlSchreiben reports false, the method returns false and bytes stays
                    // null; no exception is thrown. Only exceptions are turned into a
                    // BT_Exception.
                    if (this.XmlSchreiben(ms))
                    {
                        // MemoryStream.ToArray copies the whole written buffer, whatever the
                        // stream position, so the position does not need to be rewound after
                        // writing.
                        bytes = ms.ToArray();
                        ret = true;
                    }

                    return ret;
                }
            }
            catch (Exception ex)
            {
                // Ex mit aussagekräftiger Beschreibung.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.ERipro31, string.Format("{0} {1}", Resource.FehlerSerialisierung, ex.Message)));
            }
        }

        /// <summary>
        /// Ermittelt die Vorgabewertzuordnungen.
        /// </summary>
        /// <returns>
        /// Die Liste der Produktzuordnungen.
        /// </returns>
        /// <exception cref="Exception">
        /// Wird durchgereicht.
        /// </exception>
        public List<BT_BestandsaktionLebenProduktZuordnung> Zuordnungen()
        {
            try
            {
                // This takes no arguments and passes the data service result through unchanged;
                // failures are logged and rethrown.
                return this.DatenService.Zuordnungen();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLebenClient, ex, FehlerHinweis + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }
    }
}
