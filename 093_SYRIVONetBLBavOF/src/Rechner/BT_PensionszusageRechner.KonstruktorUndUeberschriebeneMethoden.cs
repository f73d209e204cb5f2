/*
 * Drives the data-entry workflow of a pension-commitment calculator. GetWorkFlow lists the tab
 * pages, GetTabErfassungsfeld builds the field tree for one tab key, and SetWert routes edited
 * field trees back through per-tab setters that write into the product returned by BavProdukt().
 * Both constructors run Init, which prepares the data object, the implementation path, the module
 * name and the default settings. The HatAktuelleErgebnisse flag is shared state: SetWert and
 * AngebotSpeichern clear it, and ErzeugeDruckausgabe reads it to decide whether to recalculate
 * before producing the report. The print and PDF overrides add special handling for the commitment
 * tabs and for fund-only output.
 */
namespace SYRIVO.Net.BL.BavOF.Rechner
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.Net.BL.BAV;
    using SYRIVO.Net.BL.Bav.Auswahllisten;
    using SYRIVO.Net.BL.BavOF.Beratungsbogen;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.BL.LebenOF;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Version;

    using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
    using BT_BAV = SYRIVO.Net.DM.Bipro.Leben.BT_BAV;

    /// <summary>
    /// Die Klasse BT_PensionszusageRechner.
    /// </summary>
    public partial class BT_PensionszusageRechner : BT_PensionszusageBasisOF
    {
        /// <summary>
        /// Setzt the wert versorgungszusage.
        /// </summary>
        /// <param name="efiTab">Die efi tab.</param>
        private void SetWertVersorgungszusage(BT_ErfassungsfeldInfo efiTab)
        {
            // Each child of the tab is a group keyed by Schluessel; groups with no matching case
            // are skipped without any error.
            foreach (var efiExpander in efiTab.KindInfos)
            {
                switch (efiExpander.Schluessel)
                {
                    case "GruppeAllgemeineAngaben":
                        SetWertGruppeZusageAllgemein(efiExpander);
                        break;
                    case "GruppeLeistungszusage":
                        SetWertGruppeLeistungszusage(efiExpander);
                        break;
                    case "GruppeBolz":
                        SetWertGruppeBolz(efiExpander);
                        break;
                    case "GruppeButtonZeile":
                        SetWertButtonzeile(efiExpander);
                        break;
                    case "GruppeSteuer":
                        // The tax group has one more nesting level, so each of its children is
                        // passed separately to SetWertAnalyseEinkommen.
                        foreach (var efiSteuer in efiExpander.KindInfos)
                        {
                            SetWertAnalyseEinkommen(efiSteuer);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Setzt the wert gruppe bolz.
        /// </summary>
        /// <param name="efiExpander">The efi expander.</param>
        private void SetWertGruppeBolz(BT_ErfassungsfeldInfo efiExpander)
        {
            // Every field of the group goes to SetWertEfiBolz, which picks the product property to
            // change from the field's key.
            foreach (var efi in efiExpander.KindInfos)
            {
                SetWertEfiBolz(efi);
            }
        }

        /// <summary>
        /// Setzt the wert efi bolz.
        /// </summary>
        /// <param name="efi">Das efi.</param>
        private void SetWertEfiBolz(BT_ErfassungsfeldInfo efi)
        {
            // The product is fetched again for each field, and every case below writes straight
            // into it.
            BT_Produkt lp = BavProdukt();

            switch (efi.Schluessel)
            {
                case "Beitrag":
                    {
                        BT_EnumBeitragBasis Beitragtyp =
                            BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;
                        // Looks up the premium entry of the total-premium type; if none exists,
                        // one is created and added. If several entries share that type, only the
                        // first is updated.
                        BT_Beitrag beitrag = lp.Beitrag.FirstOrDefault(x => x.ArtID == Beitragtyp);
                        if (beitrag == null)
                        {
                            beitrag = new BT_Beitrag() { ArtID = Beitragtyp };
                            lp.Beitrag.Add(beitrag);
                        }

                        // The amount is written on every call, whereas the specification type
                        // below is set only when the field reports itself as updated.
                        beitrag.Betrag = efi.WertDezimal();

                        if (efi.IstAktualisiert())
                        {
                            // Marks the gross premium as the specified value on the product, so
                            // the amount entered above becomes the one that drives the
                            // calculation.
                            BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag.Schluessel, lp);
                        }

                        break;
                    }

                case "Zahlweise":
                    // The entered text is converted into the product's payment frequency; the
                    // third argument is passed as null.
                    BT_ZahlweiseInfo.FuelleBipro(efi.WertText(), ref lp, null);
                    break;
                case "Altersleistung":
                    // The generic argument restricts the change to the retirement benefit, and the
                    // Art value applies it as a benefit commitment.
                    BT_ZahlungsweiseZugesagtLeistungInfo.FuelleBipro<BT_AltersVersorgung>(
                        efi.WertText(), lp, BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage);
                    break;
                case "KuerzungBeiAusscheiden":
                    // The reduction rule is written to the commitment returned by lp.GetZusage(),
                    // not to the product itself.
                    BT_KuerzungZusageInfo.FuelleBipro(efi.WertText(), lp.GetZusage());
                    break;
            }
        }

        /// <summary>
        /// Gets the wert efi bolz.
        /// </summary>
        /// <param name="efi">Das efi.</param>
        /// <returns>Der object.</returns>
        private object GetWertEfiBolz(BT_ErfassungsfeldInfo efi)
        {
            // Reading counterpart of SetWertEfiBolz for the same keys. KuerzungBeiAusscheiden has
            // no case here, so it falls through and returns null.
            BT_Produkt lp = BavProdukt();

            switch (efi.Schluessel)
            {
                case "Beitrag":
                    {
                        BT_EnumBeitragBasis Beitragtyp =
                            BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;
                        BT_Beitrag beitrag = lp.Beitrag.FirstOrDefault(x => x.ArtID == Beitragtyp);
                        // If there is no total-premium entry, the method breaks out and returns
                        // null rather than zero.
                        if (beitrag != null)
                        {
                            return beitrag.Betrag;
                        }

                        break;
                    }

                case "Zahlweise":
                    return BT_ZahlweiseInfo.GetGewuenschteZahlweise(lp);

                case "Altersleistung":
                    // A null info means no retirement payment mode can be derived from the
                    // product, and the method then returns null.
                    BT_ZahlungsweiseZugesagtLeistungInfo info = BT_ZahlungsweiseZugesagtLeistungInfo.Create<BT_AltersVersorgung>(
                        lp, BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage);
                    if (info != null)
                    {
                        return info.Schluessel;
                    }

                    break;
            }

            // Reached for unknown keys and for missing data; callers receive null in these cases.
            return null;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BT_PensionszusageRechner"/> Klasse.
        /// </summary>
        public BT_PensionszusageRechner()
            : base(null)
        {
            // Passes null data to the base class; Init then assigns a new BT_Antrag as Daten if
            // TAA is null.
            Init();
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der
        /// <see cref="BT_PensionszusageRechner"/> Klasse.
        /// </summary>
        /// <param name="daten">Die daten.</param>
        public BT_PensionszusageRechner(BT_Geschaeftsvorgang daten)
            : base(daten)
        {
            // Uses the supplied data; Init still runs and applies the same fixed defaults to the
            // product.
            Init();
        }

        /// <summary>
        /// Gets the voreinstellungs bl pz basis.
        /// </summary>
        protected override BT_PensionszusageBasisOF VoreinstellungsBlPzBasis
        {
            get
            {
                // Gives the base class the lazily created defaults instance described in
                // VoreinstellungsBl.
                return VoreinstellungsBl;
            }
        }

        /// <summary>
        /// Gets or sets the voreinstellungs bl.
        /// </summary>
        private BT_PensionszusageRechner VoreinstellungsBl
        {
            get
            {
                // The defaults instance is created on first access. Its own constructor runs Init,
                // which assigns a new Voreinstellungen; the next line sets it back to null, and
                // the current user is copied across.
                if (voreinstellungsBl == null)
                {
                    voreinstellungsBl = new BT_PensionszusageRechner();
                    voreinstellungsBl.Voreinstellungen = null;
                    voreinstellungsBl.AktuellerBenutzer = this.AktuellerBenutzer;
                    // Called only so that the tariff optimisation exists on the new instance; the
                    // returned object is discarded here.
                    voreinstellungsBl.GetTarifOptimierung(true);
                }

                return voreinstellungsBl;
            }

            set
            {
                // Setting null makes the next read build a fresh defaults instance.
                voreinstellungsBl = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether hat aktuelle ergebnisse.
        /// </summary>
        internal bool HatAktuelleErgebnisse { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether tarifauswahl vorbelegen.
        /// </summary>
        private bool TarifauswahlVorbelegen { get; set; }

        /// <summary>
        /// Gets the timeout gutachten.
        /// </summary>
        private int TimeoutGutachten
        {
            get
            {
                // The report timeout is in milliseconds: 300 × 1000 = 300000 (five minutes) while
                // a debugger is attached, and 90 × 1000 = 90000 otherwise.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    return 300 * 1000;
                }
                else
                {
                    return 90 * 1000;
                }
            }
        }

        /// <summary>
        /// Inits this instance.
        /// </summary>
        private void Init()
        {
            // A new BT_Antrag replaces Daten only when TAA is null; data passed to the constructor
            // are kept otherwise.
            if (TAA == null)
            {
                Daten = new BT_Antrag();
            }

            BT_Produkt lp = BavProdukt();

            if (lp != null)
            {
                // Makes sure the BAV part exists. The implementation path is then set to
                // Pensionskasse, overwriting any value already present in the data.
                if (lp.BAV == null)
                    lp.BAV = new BT_BAV();

                lp.BAV.Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Pensionskasse;
            }

            VP1(BavElementarProdukt());

            SetModulname();

            // Every construction gets a new defaults object, including the defaults instance,
            // which clears it again straight afterwards.
            Voreinstellungen = new BT_VoreinstellungenOF();

            // The group company is fixed to DrataTia; AngebotOeffnen enforces the same value again
            // after loading a quote.
            GetTarifOptimierung(true).Konzern = BT_ST_Konzerngesellschaft.DrataTia;
            // Tax analysis starts switched off.
            AnalyseDaten.SteuerlicheAnalyse = false;
        }

        /// <summary>
        /// Setzt the modulname.
        /// </summary>
        protected override void SetModulname()
        {
            Daten.Modulname = Modul.BAV_Pensionszusage.ToString();
            // The logger's application name follows the module name, so log entries written from
            // here are tagged with this module.
            Log4BT.Applikation = Daten.Modulname;
        }

        /// <summary>
        /// Sets the WERT.
        /// </summary>
        /// <param name="efiListe">The efi liste.</param>
        public override void SetWert(List<BT_ErfassungsfeldInfo> efiListe)
        {
            // The flag is only ever cleared here, never set. MussNeuRechnen is asked only while
            // results are current, and it sees the incoming list before any field from it has been
            // applied.
            if (HatAktuelleErgebnisse)
            {
                if (MussNeuRechnen(efiListe))
                {
                    HatAktuelleErgebnisse = false;
                }
            }

            foreach (var efiTab in efiListe)
            {
                // Parent-child links are set up for every tab before its setter runs.
                efiTab.SetElternKindBeziehung();

                switch (efiTab.Schluessel)
                {
                    case "Allgemein":
                        SetWertEinstellungen(efiTab);
                        break;
                    case "Personen":
                        SetWertPersonendaten(efiTab);
                        break;
                    case "Versorgungszusage":
                        SetWertVersorgungszusage(efiTab);
                        break;
                    case "Rueckdeckung":
                        SetWertRueckdeckung(efiTab);
                        break;
                    case "Ausgabe":
                        // The output tab is applied only when a child was updated or flagged for
                        // deletion; otherwise the offer settings are left alone.
                        if (efiTab.IstKindAktualisiert() || efiTab.IstKindDatenLoeschen())
                        {
                            SetWertAngebot(efiTab);
                        }

                        break;
                    case "Gesundheit":
                        // Health answers are handed to the life sub-calculator; if none is
                        // available, the tab is ignored.
                        BT_LebenOF bLBLebenOF = BLLebenOF;
                        if (bLBLebenOF != null)
                        {
                            bLBLebenOF.SetWert(efiTab.KindInfos);
                        }

                        break;
                    case "Beratung":
                        SetWertBeratung(efiTab);
                        break;
                    case "Antrag":
                        SetWertAntrag(efiTab);
                        break;
                    case "Abschluss":
                        // Only the closing tab goes through the base implementation, wrapped in a
                        // one-item list. Keys without a case, such as Analyse, are ignored.
                        base.SetWert(new List<BT_ErfassungsfeldInfo> { efiTab });
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the tab erfassungsfeld.
        /// </summary>
        /// <param name="tabSchluessel">Der tab schluessel.</param>
        /// <param name="pruefen">Die pruefen.</param>
        /// <returns>Der bt_ erfassungsfeld info.</returns>
        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string tabSchluessel, bool pruefen)
        {
            try
            {
                // Clears post at the start of every build. Meldungen is cleared only after a
                // successful build, so messages survive when an exception is thrown.
                post.Clear();
                // The current tariff generation is written to the product before any field is
                // built, so every tab reflects it.
                BavProdukt().Tarifgeneration = AktuelleTarifgeneration;
                BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo() { Schluessel = tabSchluessel };

                switch (tabSchluessel)
                {
                    case "Allgemein":
                        // Plain assignment replaces any existing flags, while AddKennzeichen in
                        // other cases adds a flag to what is already set.
                        efi.Kennzeichen = BT_Kennzeichen.StartMehrfachAuswahl;
                        efi.KindInfos.AddRange(GetEinstellungenErfassungsfelder(pruefen));
                        break;
                    case "Personen":
                        efi.KindInfos.AddRange(GetPersonendatenErfassungsfelder(pruefen));
                        break;
                    case "Versorgungszusage":
                        efi.AddKennzeichen(BT_Kennzeichen.StartMehrfachAuswahl);
                        efi.KindInfos.AddRange(GetVersorgungszusageErfassungsfelder(pruefen));
                        break;
                    case "Rueckdeckung":
                        efi.AddKennzeichen(BT_Kennzeichen.StartMehrfachAuswahl);
                        efi.KindInfos.AddRange(GetRueckdeckungErfassungsfelder(pruefen));
                        break;
                    case "Analyse":
                        efi.Kennzeichen = BT_Kennzeichen.StartMehrfachAuswahl | BT_Kennzeichen.ExpanderStandard;
                        efi.KindInfos.AddRange(GetAnalyseErfassungsfelder());
                        break;
                    case "Ausgabe":
                        efi.KindInfos.AddRange(HoleAngebotErfassungsfelder(pruefen));
                        break;
                    case "Beratung":
                        {
                            // A new consulting-form helper is created from the current data and
                            // user each time this tab is requested.
                            BT_BeratungsbogenOF beratungsbogen = new BT_BeratungsbogenOF(Daten, AktuellerBenutzer);
                            efi.KindInfos.AddRange(beratungsbogen.GetBeratungsbogenErfassungsfelder(pruefen));
                            break;
                        }

                    case "Antrag":
                        efi.Kennzeichen = BT_Kennzeichen.StartMehrfachAuswahl;
                        efi.KindInfos.AddRange(BLLebenOF.GetAntragErfassungsfelder(pruefen));
                        break;
                    case "Gesundheit":
                        if (GesundheitsfragenNoetig())
                        {
                            efi.Kennzeichen = BT_Kennzeichen.StartMehrfachAuswahl | BT_Kennzeichen.StartMehrfachAuswahl | BT_Kennzeichen.StartMehrfachAuswahl;
                        }

                        // The offer is recalculated every time the health tab is built, before its
                        // fields are fetched, whether or not health questions are needed.
                        RechneAngebot();
                        efi.KindInfos.AddRange(BLLebenOF.GetGesundheitErfassungsfelder(pruefen));
                        break;
                    case "Abschluss":
                        efi.KindInfos.AddRange(BLLebenOF.GetAbschlussErfassungsfelder(pruefen, VvgEmailPartner));
                        break;

                    default:
                        // Unknown tab keys end up here; the catch below logs this exception like
                        // any other and then rethrows it.
                        throw new ArgumentException(string.Format("Der Schlüssel '{0}' wird nicht unterstützt.", tabSchluessel), "_tabSchluessel");
                }

                Meldungen.Clear();
                return efi;
            }
            catch (Exception ex)
            {
                // Every failure is logged. When a debugger is attached, execution also stops here,
                // and then the original exception is rethrown with its stack intact.
                BT_Fehler.Logging(ex);
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }

                throw;
            }
        }

        /// <summary>
        /// Erzeugens the druckausgabe.
        /// </summary>
        /// <param name="zielPdfPfad">The zuil pdf pfad.</param>
        /// <param name="tabSchluessel">Der tab schluessel.</param>
        /// <returns>Der i enumerable&lt; bt_ erfassungsfeld info&gt;.</returns>
        public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string zielPdfPfad, string tabSchluessel = null)
        {
            // Only the two commitment tabs produce the expert report; all other tabs use the base
            // printout.
            if (tabSchluessel == "Versorgungszusage" || tabSchluessel == "Rueckdeckung")
            {
                try
                {
                    BT_Produkt lp = LebenProdukt;

                    // Recalculates and copies offer values into the commitment only when results
                    // are stale and lp.HatBolz() is true. Any exception in this block becomes a
                    // single error-message field instead of being thrown.
                    if (!HatAktuelleErgebnisse && lp.HatBolz())
                    {
                        base.RechneAngebot();
                        base.FuelleZusageAusAngebot(lp);
                    }
                }
                catch
                {
                    string meldungsText = "Fehler beim Erstellen der Gutachten-Datei. Bitte berechnen Sie das Produkt und versuchen es dann erneut";
                    return new[] { BT_BasisOF.Meldung2Efi(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldungsText)) };
                }

                // The report call lies outside the try, so its own exceptions reach the caller.
                return AufrufGutachten(zielPdfPfad);
            }

            return base.ErzeugeDruckausgabe(zielPdfPfad, tabSchluessel);
        }

        /// <summary>
        /// Erzeugens the ausgabe PDF button.
        /// </summary>
        /// <param name="efi">Das efi.</param>
        /// <param name="zielPdf">Der zuil pdf.</param>
        /// <returns>Der i enumerable&lt; bt_ erfassungsfeld info&gt;.</returns>
        public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeAusgabePDFButton(BT_ErfassungsfeldInfo efi, string zielPdf)
        {
            if (efi.Schluessel == "FondsAnlageIn")
            {
                // Wenn nur die Fondsempfehlung ausgegeben wird,
                // soll der in der Response Komponente eingetragene Zufallswert von elementarprodukt.Attributwert XX-XXXX-XXXX-9999-9999 ersetzt werden
                BT_Produkt lp = BavProdukt();
                BT_Zusage zusage = GetZusage();
                // The fund-only path runs only when there is a commitment with tariff optimisation
                // and an investment surplus; every other case uses the plain base call.
                if (zusage != null && zusage.IstTarifoptimierung())
                {
                    BT_TarifOptimierung to = zusage.GetTarifOptimierung();

                    if (to.Ueberschuss != null && to.Ueberschuss.Investmentanlage != null)
                    {
                        BT_Elementarprodukt ep = LebenProdukt.GetHauptVersicherung();
                        // The clone keeps the untouched main coverage for the restore step below.
                        BT_Elementarprodukt bkup = ep.Clone() as BT_Elementarprodukt;

                        // Reduces the main coverage to the component attribute alone and applies
                        // the depot number taken from the tariff optimisation before the PDF is
                        // produced.
                        ep.Produktattribut.Clear();
                        ep.Produktattribut.Add(BT_ST_Produktattribut.Komponente);
                        ep.WeiteresProduktAttribut.Clear();

                        int? depot = to.Ueberschuss.Investmentanlage.Depotnummer;
                        BlLeben.SetInvestmentanlage(depot, ep);

                        IEnumerable<BT_ErfassungsfeldInfo> erg;
                        try
                        {
                            erg = base.ErzeugeAusgabePDFButton(efi, zielPdf);
                        }
                        finally
                        {
                            // The altered instance is removed and the clone added back, so the product
                            // list again holds the untouched main coverage. This also happens when
                            // the base call throws.
                            LebenProdukt.Elementarprodukt.Remove(ep);
                            LebenProdukt.Elementarprodukt.Add(bkup);
                        }

                        // Returned only after the product list has been restored.
                        return erg;
                    }
                }
            }

            return base.ErzeugeAusgabePDFButton(efi, zielPdf);
        }

        /// <summary>
        /// Angebots OEFFNEN.
        /// </summary>
        /// <param name="stream">Der stream.</param>
        /// <returns>Der bool.</returns>
        public override bool AngebotOeffnen(System.IO.Stream stream)
        {
            // If the base load fails, false is returned and none of the follow-up adjustments run.
            if (base.AngebotOeffnen(stream))
            {
                try
                {
                    // Brings a loaded quote up to date. Exceptions thrown here are swallowed, and
                    // the method still returns true because the base load succeeded.
                    AktualisiereAltersleistungsbeginn();
                    var zusage = this.GetZusage();
                    if (zusage != null)
                    {
                        AktualisiereZusagen(zusage);
                        this.SetAblaufleistungInBilanzbetrachtung(zusage);
                        if (zusage.TarifOptimierung != null)
                        {
                            // Outdated tariff choices are replaced, the group company is forced to
                            // the same value Init uses, and the reduced-cost annuitisation option
                            // is reset to null.
                            BT_TarifAuspraegungInfo.ErsetzeVeralteteTarifauswahl(zusage.TarifOptimierung);
                            zusage.TarifOptimierung.Konzern = BT_ST_Konzerngesellschaft.DrataTia;
                            zusage.TarifOptimierung.VerrentungKostenreduziert = null;
                        }
                    }
                }
                catch
                {
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Angebots SPEICHERN.
        /// </summary>
        /// <param name="stream">Der stream.</param>
        /// <returns>Der bool.</returns>
        public override bool AngebotSpeichern(System.IO.Stream stream)
        {
            // Cleared before saving, so a later report request will recalculate when lp.HatBolz()
            // is true.
            this.HatAktuelleErgebnisse = false;
            return base.AngebotSpeichern(stream);
        }

        /// <summary>
        /// Gets the work flow.
        /// </summary>
        /// <returns>Der i list&lt; work flow schritt daten&gt;.</returns>
        public override List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            // The list order is the page order. Each EfiName matches a tab key handled by
            // GetTabErfassungsfeld and SetWert, and only the settings page is marked as a defaults
            // page.
            List<WorkFlowSchrittDaten> erg = new List<WorkFlowSchrittDaten>();

            erg.Add(new WorkFlowSchrittDaten()
            {
                DisplayName = "Einstellungen",
                EfiName = "Allgemein",
                IstVoreinstellungsSeite = true,
                WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite
            });
            erg.Add(new WorkFlowSchrittDaten()
            {
                DisplayName = "Personen",
                EfiName = "Personen",
                IstVoreinstellungsSeite = false,
                WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite
            });
            erg.Add(new WorkFlowSchrittDaten()
            {
                DisplayName = "Versorgungszusage",
                EfiName = "Versorgungszusage",
                IstVoreinstellungsSeite = false,
                WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite
            });
            erg.Add(new WorkFlowSchrittDaten()
            {
                DisplayName = "Rückdeckung",
                EfiName = "Rueckdeckung",
                IstVoreinstellungsSeite = false,
                WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite
            });
            erg.Add(new WorkFlowSchrittDaten()
            {
                DisplayName = "Ausgabe",
                EfiName = "Ausgabe",
                IstVoreinstellungsSeite = false,
                WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite
            });
            erg.Add(new WorkFlowSchrittDaten()
            {
                DisplayName = "Prüfung",
                EfiName = "Gesundheit",
                IstVoreinstellungsSeite = false,
                WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite
            });

            // The consulting-form page sits between the check page and the application page, and
            // is added only when the program setting equals true.
            if (Programmeinstellung.BeratungsbogenJN == true)
            {
                erg.Add(new WorkFlowSchrittDaten()
                {
                    DisplayName = "Beratungsbogen",
                    EfiName = "Beratung",
                    IstVoreinstellungsSeite = false,
                    WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite
                });
            }

            erg.Add(new WorkFlowSchrittDaten()
            {
                DisplayName = "Antrag",
                EfiName = "Antrag",
                IstVoreinstellungsSeite = false,
                WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite
            });
            erg.Add(new WorkFlowSchrittDaten()
            {
                DisplayName = "Abschluss",
                EfiName = "Abschluss",
                IstVoreinstellungsSeite = false,
                WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite
            });

            // With the consulting form enabled, nine steps are returned; without it, eight.
            return erg;
        }
    }
}
