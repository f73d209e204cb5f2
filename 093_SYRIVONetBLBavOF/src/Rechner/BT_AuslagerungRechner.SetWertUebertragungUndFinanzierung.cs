namespace SYRIVO.Net.BL.BavOF.Rechner
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.BL.BAV;
    using SYRIVO.Net.BL.Bav.Auswahllisten;
    using SYRIVO.Net.BL.Benutzerverwaltung.API;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Zendelio.Partner;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.BL.BavBasis;
    using SYRIVO.Net.BL.BavOF.Auswahllisten;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.BL.Basis;

    /// <summary>
    /// Berechnung des Dokuments Auslagerung
    /// </summary>
    public partial class BT_AuslagerungRechner : BT_PensionszusageBasisOF
    {
        /// <summary>
        /// Fügt für individuellen Übergang Erfassungsfelder hinzu
        /// </summary>
        private void AddIndividuellUebertragenEfis(BT_ErfassungsfeldInfo gruppe, BT_Auslagerung auslagerung, bool istPastService)
        {
            var uebertragung = auslagerung.GetUebertragung(istPastService);

            // Without a commitment no individual transfer fields are added, so the group stays
            // empty.
            var zusage = GetZusage(false);
            var vp = this.VersichertePerson;
            if (zusage != null)
            {
                if (zusage.HatAltersversorgung())
                {
                    var efi = BT_BavEFIs.UebertragungIndividuell(vp, BT_ST_Versorgungsart.Alter, auslagerung, istPastService, this.AktuellerBenutzer);
                    efi.AddTo(gruppe, uebertragung, this.GetWertGruppeUebertragungIndividuell, this.SetWertEfiUebertragungIndividuell);
                }
                if (zusage.HatInvalidenversorgung())
                {
                    var efi = BT_BavEFIs.UebertragungIndividuell(vp, BT_ST_Versorgungsart.Berufsunfaehigkeit, auslagerung, istPastService, this.AktuellerBenutzer);
                    efi.AddTo(gruppe, uebertragung, this.GetWertGruppeUebertragungIndividuell, this.SetWertEfiUebertragungIndividuell);
                    var berufsstatus = vp.GetBerufsstatus();
                    // The invalidity field only triggers an update when the person's job status is
                    // PensionaerungOhneAnspruchGgf. For every other status its value change is
                    // taken without an update.
                    if (berufsstatus != BT_ST_Berufsstatus.PensionaerungOhneAnspruchGgf)
                    {
                        efi.UpdateNoetig = false;
                    }
                }
                if (zusage.HatWitwenversorgung())
                {
                    var efi = BT_BavEFIs.UebertragungIndividuell(vp, BT_ST_Versorgungsart.Tod, auslagerung, istPastService, this.AktuellerBenutzer);
                    efi.AddTo(gruppe, uebertragung, this.GetWertGruppeUebertragungIndividuell, this.SetWertEfiUebertragungIndividuell);
                }
            }
        }

        /// <summary>
        /// Fügt für TALDAZA-Bilanzförmig die Erfassungsfelder für Ratenzahlung hinzu
        /// </summary>
        private void AddTaldazaBilanzfoermigRatenzahlungEfis(BT_ErfassungsfeldInfo gruppe, bool pruefen)
        {
            //abhängig von Zusageart ist nur maximale Anzahl der Raten einstellbar oder 1
            var maxAnzahl = BT_BavBasis.GetMaxAnzahlRaten(GetZusage(false));
            // The number of instalments is bounded by the commitment type: either the maximum
            // allowed or exactly one.
            var efiVerteilung = BT_BavEFIs.VerteilungEinmalbeitrag(maxAnzahl);
            efiVerteilung.AddTo(gruppe, this.GetWertEfiTaldazaBilanzfoermig, this.SetWertEfiTaldazaBilanzfoermig, true);

            var efiRatenVorgabeArt = BT_BavEFIs.RatenVorgabeArt();
            efiRatenVorgabeArt.AddTo(gruppe,this.GetWertEfiTaldazaBilanzfoermig, this.SetWertEfiTaldazaBilanzfoermig, true);

            var efiBetragRate1 = BT_BavEFIs.BetragRate1();
            efiBetragRate1.AddTo(gruppe, this.GetWertEfiTaldazaBilanzfoermig, this.SetWertEfiTaldazaBilanzfoermig, true);
            //Prüfen ist hier ausgeschaltet weil:
            //1. Update für BetragRate1 wird beim Setter bereits ausgeführt --> kommt immer zweimal im UpdateQueue zurück
            //2. Andere individuelle Ratenzahlungen werden oft nicht zugelässig sein --> Aktion "ziehen" läuft ins Leere
            if (pruefen)
            {
                // A check result is attached to the first instalment amount so the message appears
                // next to that field.
                var meldung = this.PruefeTaldazaRatenzahlung();
                if (meldung != null)
                {
                    efiBetragRate1.AddMeldung(meldung);
                }
            }
        }

        /// <summary>
        /// Fügt für TALDAZA-Bilanzförmig die Erfassungsfelder für Rückdeckung hinzu
        /// </summary>
        private void AddTaldazaBilanzfoermigRdvEfis(BT_ErfassungsfeldInfo gruppe, BT_Person vp)
        {
            // Pensioners get no reinsurance fields, and any existing reinsurance is removed in the
            // else branch, so no stale value is used for them.
            if (!vp.HatStatusRentner()) // nix anzeigen wenn Rentner, leistung in rdv ist null normalerweise
            {
                //Ja/Nein-Hilfsfeld, löst Update aus und steuert ob RDV relevant ist
                var efi = BT_ErfassungsfeldFabrik.InfoBool("BeruecksichtigungJaNein", "Berücksichtigung vorhandener Rückdeckungsversicherung");
                // This yes/no helper must trigger an update, because its value decides whether a
                // reinsurance object exists and therefore whether the fields below are built.
                efi.UpdateNoetig = true;
                efi.AddTo(gruppe, this.GetWertEfiTaldazaBilanzfoermig);

                var taldaza = this.GetTaldazaBilanzfoermig(false);
                // The detail fields appear only once a reinsurance object exists, which is
                // normally after yes was chosen in the helper field.
                if (taldaza != null && taldaza.Rueckdeckungsversicherung != null)
                {
                    //RDV-Fields
                    var efiName = BT_ErfassungsfeldFabrik.InfoStringPflicht("Versicherer", "Name des Rückdeckungsversicherers");
                    // Field lengths come from the data model types, so the input cannot exceed
                    // what BT_Versicherungsunternehmen.Name and
                    // BT_Vertragsnummer.Versicherungsscheinnummer can hold.
                    efiName.Max = BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Versicherungsunternehmen));
                    efiName.AddTo(gruppe, this.GetWertEfiTaldazaBilanzfoermig);

                    var efiVsnr = BT_ErfassungsfeldFabrik.InfoStringPflicht("Vsnr", "Versicherungsscheinnummer");
                    efiVsnr.Max = BT_Basis.GetMaxFeldlaenge("Versicherungsscheinnummer", typeof(BT_Vertragsnummer));
                    efiVsnr.AddTo(gruppe, this.GetWertEfiTaldazaBilanzfoermig);

                    var efiAnrechenbarerWert = BT_BavEFIs.AnrechenbarerWert();
                    efiAnrechenbarerWert.AddTo(gruppe, this.GetWertEfiTaldazaBilanzfoermig);

                    var efiBetragRdv = BT_BavEFIs.BetragRdv(GetPastService(false), this.AktuellerBenutzer);
                    efiBetragRdv.AddTo(gruppe, this.GetWertEfiTaldazaBilanzfoermig);

                    var efiStandRdv = BT_BavEFIs.StandRdv();
                    efiStandRdv.AddTo(gruppe, this.GetWertEfiTaldazaBilanzfoermig);

                    var efiKalkZinsRdv = BT_BavEFIs.KalkulationszinsRdv();
                    efiKalkZinsRdv.AddTo(gruppe, this.GetWertEfiTaldazaBilanzfoermig);

                    // With the variable-cost right, or developer view, the acquisition costs are
                    // an editable field. With only the fixed right the value is written as 0.25
                    // without showing a field. With neither right the value is left untouched.
                    if (this.IstRechtVorhanden(BT_Rechtezugriff.bAV_FaktorAbschlusskostenRdvVariabel) ||
                        this.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                    {
                        var efiAbschlusskosten = BT_BavEFIs.AbschlusskostenRdv();
                        efiAbschlusskosten.AddTo(gruppe, this.GetWertEfiTaldazaBilanzfoermig, this.SetWertEfiTaldazaBilanzfoermig, true);
                    }
                    else if (IstRechtVorhanden(BT_Rechtezugriff.bAV_FaktorAbschlusskostenRdvFest025))
                    {
                        taldaza.Rueckdeckungsversicherung.Abschlusskosten = 0.25m;
                    }
                }
            }
            else // sonst ggf. vorhandene Rdv löschen
            {
                var taldaza = this.GetTaldazaBilanzfoermig(false);
                if (taldaza != null)
                {
                    taldaza.Rueckdeckungsversicherung = null;
                }
            }
        }

        /// <summary>
        /// Fügt für TALDAZA-Versicherungsförmig die Erfassungsfelder für Rentengarantiezeit hinzu
        /// </summary>
        private void AddTaldazaRentengarantiezeitEfi(BT_ErfassungsfeldInfo gruppe, BT_Produkt produkt, BT_Rente hv, string schluesselEfiTarifauspraegung)
        {
            var tarif = BT_TarifAuspraegungInfo.Create(produkt, null);
            // The list is filtered each time it is enumerated by Any, which happens once here.
            var liste = BT_TarifAuspraegungInfo.AllePensionsfonds().Where(x => x.ProduktAttribute.Contains(BT_ST_Produktattribut.RentengarantiezeitNichtMoeglich));
            // Only a tariff whose key appears in the pension fund list with
            // RentengarantiezeitNichtMoeglich counts as fixed. A null tariff is treated as
            // switchable.
            var kannDurchSchalterGeaendertWerden = tarif == null || !liste.Any(x => x.Schluessel == tarif.Schluessel);

            var efiRentengarantiezeit = this.GetEfiRentengarantiezeitAuslagerung(produkt, false);
            if (kannDurchSchalterGeaendertWerden)
            {
                // A tariff flagged RentengarantiezeitNichtMoeglich keeps the field visible. For
                // every other tariff, or when no tariff can be built, the guarantee period is
                // cleared and the field is hidden and silent, so the switch controls it instead of
                // a stored value.
                hv.Garantiezeit = null;
                efiRentengarantiezeit.AddKennzeichen(new[] { BT_Kennzeichen.Unsichtbar, BT_Kennzeichen.SetterNichtAufrufen });
            }
            efiRentengarantiezeit.AddTo(gruppe, this.GetWertEfiTaldazaVersicherungsfoermig, this.SetWertEfiTaldazaVersicherungsfoermig);
        }

        /// <summary>
        /// Fügt für TALDAZA-Versicherungsförmig die Erfassungsfelder für Investmentoptionen hinzu
        /// </summary>
        private void AddTaldazaInvestmentEfis(BT_ErfassungsfeldInfo gruppe, BT_Produkt produkt)
        {
            var efiAnlageDerUeberschuesse = BLLebenOF.GetAnlageDerUeberschuesseEfi(produkt, null, false);
            if (efiAnlageDerUeberschuesse != null)
            {
                // The surplus option list is narrowed to Investbonus only, whatever choices the
                // life product would otherwise offer.
                efiAnlageDerUeberschuesse.AuswahlListe = new List<BT_AuswahlEintrag<string>>() { BT_UeberschussInfo.Investbonus.AuswahlEintrag() };
                efiAnlageDerUeberschuesse.AddTo(gruppe, this.GetWertEfiTaldazaVersicherungsfoermig, this.SetWertEfiTaldazaVersicherungsfoermig, true);
            }

            BT_FondsInfo fondsInfo = null;
            var hauptVertrag = produkt.GetHauptVersicherung();
            // Fund information is only created when the main contract allows investment. Otherwise
            // null is passed on, and the portfolio and investment getters may return no field,
            // which the null checks skip.
            if (hauptVertrag != null && hauptVertrag.IstInvestmentAnlageErlaubt())
            {
                fondsInfo = new BT_FondsInfo(produkt, this.AktuellerBenutzer);
            }

            var efiPortfolioart = BLLebenOF.GetPortfolioartEfi(produkt, fondsInfo, null, null);
            if (efiPortfolioart != null)
            {
                efiPortfolioart.AddTo(gruppe, this.GetWertEfiTaldazaVersicherungsfoermig, this.SetWertEfiTaldazaVersicherungsfoermig, true);
            }

            var efiInvestmentanlage = BLLebenOF.GetInvestmentanlageEfi(produkt, fondsInfo, null, false);
            if (efiInvestmentanlage != null)
            {
                efiInvestmentanlage.AddTo(gruppe, this.GetWertEfiTaldazaVersicherungsfoermig, this.SetWertEfiTaldazaVersicherungsfoermig, true);
            }

            //Filter für Einzelfondsdepot oder Pad
            BLLebenOF.FuegeEinzelfondsdepotFilterOderPadFilterHinzu(produkt, null, false, gruppe, fondsInfo);

            var efiWertsteigerung = BLLebenOF.GetWertsteigerungEfi(produkt, null);
            if (efiWertsteigerung != null)
            {
                efiWertsteigerung.AddTo(gruppe, this.GetWertEfiTaldazaVersicherungsfoermig, this.SetWertEfiTaldazaVersicherungsfoermig, true);
            }
        }

        /// <summary>
        /// Ergänzt Sammler um Bedingung ob Finanzierung nicht auf individuell gestellt ist
        /// </summary>
        /// <param name="sammler">Gruppe zu Sammeln</param>
        private void AddBedingungEfiFinanzierungPastService(BT_ErfassungsfeldInfo sammler, BT_ErfassungsfeldInfo<string> efiFinanzierung)
        {
            var wertIndividuell = BT_FinanzierungPastServiceInfo.Individuell.Schluessel;
            // With two or fewer choices there is no separate individual option to guard. When more
            // exist and individual is not selected, a condition is added that write-protects the
            // financing field when its value equals the individual key.
            if (efiFinanzierung.AuswahlListe.Count > 2 && efiFinanzierung.Wert != wertIndividuell)
            {
                // Update is switched off here because the condition generator, not a server round
                // trip, now controls the field's access.
                efiFinanzierung.UpdateNoetig = false;
                var bedingung = new BT_EfiBedingung(efiFinanzierung.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, wertIndividuell);
                var anweisung = new BT_Anweisung(efiFinanzierung.Schluessel, BT_Zugriff.Schreibschutz, BT_Methode.Aendern, true);
                sammler.AddBedingung(new BT_BedingungGenerator(bedingung, anweisung, null));
            }
        }

        /// <summary>
        /// Setzt Werte aus den Gruppen des Tabs Angebotsauswahl
        /// </summary>
        /// <param name="tab">Element aus dem der Tab Angebotsauswahl besteht</param>
        private void SetWertAngebotsauswahl(BT_ErfassungsfeldInfo tab)
        {
            //alle 1. BT_ErfassungsfeldInfo-Elemente entsprechen Gruppenfeldern, die evtl Daten ins Objektmodell einpflegen
            foreach (var efg in tab.KindInfos)
            {
                // Keys not listed here, for example display-only groups, are ignored and write
                // nothing.
                switch (efg.Schluessel)
                {
                    case "GruppeUebertragung":
                        this.SetWertGruppePastService(efg);
                        break;
                    case "GruppeFinanzierungTaldaza":
                        this.SetWertGruppeFinanzierungTaldaza(efg);
                        break;
                    case "GruppeFinanzierungRaldator":
                        this.SetWertGruppeFinanzierungRaldator(efg);
                        break;
                    case "GruppeFinanzierungLeistungsempfaenger":
                        this.SetWertGruppeFinanzierungLeistungsempfaenger(efg);
                        break;
                    case "GruppeBilanzfoermig":
                        this.SetWertGruppeTaldazaBilanzfoermig(efg);
                        break;
                    case "GruppeVersicherungsfoermig":
                        this.SetWertGruppeTaldazaVersicherungsfoermig(efg);
                        break;
                    case "GruppeRueckdeckungRaldator":
                        this.SetWertGruppeRueckdeckungRaldator(efg);
                        break;
                    case "GruppeButtonZeile":
                        this.SetWertButtonzeile(efg);
                        break;
                }
            }
        }

        /// <summary>
        /// setzt ein Erfassungsfeld im PastService
        /// </summary>
        /// <param name="efi">zu setzendes Erfassungsfeld</param>
        private void SetWertEfiPastService(BT_ErfassungsfeldInfo efi)
        {
            var pastService = GetPastService(true);
            switch (efi.Schluessel)
            {
                case "AnwartschaftPer":
                    // The start date is also pushed to the life and RALDATOR products, because some
                    // equivalence classes such as the overall balance need it after the switch to
                    // transitive.
                    pastService.AnwartschaftPer_DateTime = efi.WertDatum();
                    //nach Wechsel auf transitiv muss man das auch bei den Produkten machen, da manche Äquivalenzklassen
                    //das Beginndatum benötigen wie zB Gesamtbilanz
                    SetBeginndatum(LebenProdukt);
                    SetBeginndatum(GetRaldatorProdukt());
                    break;
                case "Verfahren":
                    BT_VerfahrenInfo.FuelleBipro(efi.WertText(), pastService);
                    break;
                case "BerechnungsmethodePastService":
                    BT_BerechnungsmethodeInfo.FuelleBipro(efi.WertText(), pastService);
                    break;
                case "Uebertragungsvariante":
                    var auslagerung = GetAuslagerung(true);
                    BT_UebertragungsvarianteInfo.FuelleBipro(efi.WertText(), GetZusage(true), VersichertePerson);
                    // The variant alone cannot express an TALDAZA outsourcing, so the TALDAZA part is
                    // forced to Individuell and its financing is dropped. This keeps the financing
                    // and the variant from contradicting each other.
                    if (!auslagerung.HatAuslagerungTaldaza()) //es kann nur individuell gesetzt werden
                    {
                        auslagerung.AuslagerungTaldaza = BT_ST_FinanzierungTaldaza.Individuell;
                        auslagerung.FinanzierungTaldaza = null;
                    }

                    if (auslagerung.HatAuslagerungRaldator())
                    {
                        // The RALDATOR offer must exist before the flag is set. When there is no RALDATOR
                        // outsourcing, the extra offers are cleared together with the flag and the
                        // financing, so no orphaned RALDATOR offer remains.
                        LegeRaldatorTaaAn();
                        auslagerung.AuslagerungRaldator = true;
                        // Pensioners get no TALDAZA financing for benefit recipients; it is fixed to
                        // the Keine key.
                        if (VersichertePerson.HatStatusRentner())
                        {
                            BT_FinanzierungTaldazaInfo.FuelleBiproLeistungsempfaenger(BT_FinanzierungTaldazaInfo.Keine.Schluessel, auslagerung);
                        }
                    }
                    else
                    {
                        // This clears every further offer in WeitereTAAs, not only the RALDATOR one.
                        this.TAA.WeitereTAAs.Clear();
                        auslagerung.AuslagerungRaldator = false;
                        auslagerung.FinanzierungRaldator = null;
                    }
                    break;
                case "KuerzungBeiAusscheiden":
                    // Only the reduction on leaving is written to the commitment, and only when
                    // one exists.
                    var zusage = GetZusage(true);
                    if (zusage != null)
                    {
                        BT_KuerzungZusageInfo.FuelleBipro(efi.WertText(), zusage);
                    }
                    break;
                case "UebertragungIndividuellPastService":
                    this.SetWertGruppeUebertragungIndividuellPast(efi);
                    break;
                case "UebertragungIndividuellFutureService":
                    this.SetWertGruppeUebertragungIndividuellFuture(efi);
                    break;
                default:
                    // Any key starting with MtlRente is a monthly pension value for a benefit type
                    // and is written to the past service.
                    if (efi.Schluessel.StartsWith("MtlRente"))
                    {
                        this.SetMonatlicheRente(efi, pastService);
                    }
                    break;
            }
        }
        /// <summary>
        /// belegt das Objekt Übertragung auf individuelle Basis
        /// </summary>
        /// <param name="gruppe">enthält die Erfassungsfelder der individuellen Übertragung</param>
        private void SetWertGruppeUebertragungIndividuellPast(BT_ErfassungsfeldInfo gruppe)
        {
            var auslagerung = this.GetAuslagerung(true);
            var uebertragung = auslagerung.GetUebertragung(true);
            foreach (var efi in gruppe.KindInfos)
            {
                // Monthly pension fields in the past service group write to PastService directly,
                // not to the transfer object.
                if (efi.Schluessel.StartsWith("MtlRente"))
                {
                    SetMonatlicheRente(efi, auslagerung.PastService);
                }
                else
                {
                    this.SetWertEfiUebertragungIndividuell(efi, uebertragung);
                }
            }
        }

        /// <summary>
        /// belegt das Objekt Übertragung auf individuelle Basis
        /// </summary>
        /// <param name="gruppe">enthält die Erfassungsfelder der individuellen Übertragung</param>
        private void SetWertGruppeUebertragungIndividuellFuture(BT_ErfassungsfeldInfo gruppe)
        {
            var auslagerung = this.GetAuslagerung(true);
            // Future service uses the non past service transfer and has no monthly pension fields.
            var uebertragung = auslagerung.GetUebertragung(false);
            foreach (var efi in gruppe.KindInfos)
            {
                this.SetWertEfiUebertragungIndividuell(efi, uebertragung);
            }
        }

        /// <summary>
        /// belegt das Objekt Übertragung auf individuelle Basis
        /// </summary>
        /// <param name="efi">Erfassungsfeld der individuellen Übertragung</param>
        /// <param name="uebertragungsObjekt">zu belegende Übertragung</param>
        private void SetWertEfiUebertragungIndividuell(BT_ErfassungsfeldInfo efi, object uebertragungsObjekt)
        {
            var uebertragung = uebertragungsObjekt as BT_Uebertragung;
            // Only BT_Uebertragung targets are filled. Any other object passed by the field's
            // setter delegate is ignored without error.
            if (uebertragung == null)
            {
                return;
            }
            // A text that yields no individual value changes nothing, neither the transfer nor the
            // outsourcing flags.
            var individuellVal = BT_UebertragungIndividuellInfo.Create(efi.WertText());
            if (individuellVal != null)
            {
                switch (efi.Schluessel)
                {
                    case "UebertragungIndividuellAlter":
                        uebertragung.Alter = individuellVal.UebertragungAuf;
                        break;
                    case "UebertragungIndividuellInvaliden":
                        uebertragung.Invaliden = individuellVal.UebertragungAuf;
                        break;
                    case "UebertragungIndividuellWitwen":
                        uebertragung.Witwen = individuellVal.UebertragungAuf;
                        break;
                }
                //Bei Alle steht in Uebertragungsvariante immer noch individuell
                var auslagerung = this.GetAuslagerung(false);
                if (auslagerung != null)
                {
                    if (!auslagerung.HatAuslagerungTaldaza())
                    {
                        auslagerung.FinanzierungTaldaza = null;
                        // AuslagerungTaldaza is only switched to Individuell when it already holds a
                        // value. A null stays null, unlike the variant handler, which always sets
                        // it.
                        if (auslagerung.AuslagerungTaldaza != null)
                        {
                            auslagerung.AuslagerungTaldaza = BT_ST_FinanzierungTaldaza.Individuell;
                        }
                    }
                    if (auslagerung.HatAuslagerungRaldator())
                    {
                        LegeRaldatorTaaAn();
                        auslagerung.AuslagerungRaldator = true;
                    }
                    else
                    {
                        this.TAA.WeitereTAAs.Clear();
                        auslagerung.AuslagerungRaldator = false;
                    }
                }
            }
        }

        /// <summary>
        /// belegt das Objekt für Finanzierung aus Gruppe
        /// </summary>
        /// <param name="expander">enthält die Erfassungsfelder der Finanzierung TALDAZA</param>
        private void SetWertGruppeFinanzierungTaldaza(BT_ErfassungsfeldInfo expander)
        {
            foreach (var efi in expander.KindInfos)
            {
                this.SetWertEfiFinanzierungTaldaza(efi);
            }
        }

        /// <summary>
        /// belegt das Objekt für Finanzierung aus Erfassungsfeld
        /// </summary>
        /// <param name="efi">enthält Werte</param>
        private void SetWertEfiFinanzierungTaldaza(BT_ErfassungsfeldInfo efi)
        {
            var auslagerung = this.GetAuslagerung(true);
            // The financing object is created before the switch so that every case, including
            // AlterVorgabe, has a target. The null check there therefore never fails.
            if (auslagerung.FinanzierungTaldaza == null)
            {
                auslagerung.FinanzierungTaldaza = new BT_FinanzierungTaldaza();
            }
            var fTaldaza = auslagerung.FinanzierungTaldaza;
            switch (efi.Schluessel)
            {
                case "AuslagerungTaldaza":
                    // AuslagerungTaldaza writes to the outsourcing itself, not to the financing
                    // object. It may replace or clear FinanzierungTaldaza, in which case fTaldaza still
                    // refers to the old instance.
                    BT_FinanzierungTaldazaInfo.FuelleBipro(efi.WertText(), auslagerung);
                    break;
                case "Altersleistung":
                    BT_ZahlungsweiseZugesagtLeistungInfo.FuelleBipro(efi.WertText(), fTaldaza);
                    break;
                case "FinanzierungPastService":
                    BT_FinanzierungPastServiceInfo.FuelleBipro(efi.WertText(), fTaldaza);
                    break;
                case "AlterVorgabe":
                    if (fTaldaza != null)
                    {
                        fTaldaza.Betrag = efi.WertDezimal();
                    }
                    break;
            }
        }

        /// <summary>
        /// belegt das Objekt für Finanzierung RALDATOR aus Gruppe
        /// </summary>
        /// <param name="expander">enthält die Erfassungsfelder der Finanzierung RALDATOR</param>
        private void SetWertGruppeFinanzierungRaldator(BT_ErfassungsfeldInfo expander)
        {
            foreach (var efi in expander.KindInfos)
            {
                this.SetWertEfiFinanzierungRaldator(efi);
            }
        }

        /// <summary>
        /// belegt das Objekt für Finanzierung RALDATOR aus Erfassungsfeld
        /// </summary>
        /// <param name="efi">enthält Werte</param>
        private void SetWertEfiFinanzierungRaldator(BT_ErfassungsfeldInfo efi)
        {
            var auslagerung = this.GetAuslagerung(true);
            // The RALDATOR financing is created up front for the same reason as the TALDAZA financing.
            if (auslagerung.FinanzierungRaldator == null)
            {
                auslagerung.FinanzierungRaldator = new BT_FinanzierungRaldator();
            }
            var fRaldator = auslagerung.FinanzierungRaldator;
            switch (efi.Schluessel)
            {
                case "ZusageArt":
                    var produktRaldator = GetRaldatorProdukt();
                    BT_ZusageArtInfo.FuelleBipro(efi.WertText(), produktRaldator);
                    // A product with Bolz loses its RALDATOR investment strategy when the commitment
                    // type changes, because the fund reference no longer fits.
                    if (produktRaldator != null && produktRaldator.HatBolz())
                    {
                        //sollte bei Änderung des Tarifs auch zurückgesetzt werden da der Fondsbezug fehlt
                        BT_AnlagestrategieInfo.FuelleBiproRaldator(null, auslagerung);
                    }
                    break;
                case "FinanzierungLfdZuwendung":
                    BT_FinanzierungLaufendeZuwendungenInfo.FuelleBipro(efi.WertText(), fRaldator);
                    break;
                case "AlterVorgabe":
                    if (fRaldator != null)
                    {
                        fRaldator.Betrag = efi.WertDezimal();
                    }
                    break;
            }
        }

        /// <summary>
        /// belegt das Objekt für Finanzierung der Leistungsempfänger aus Gruppe
        /// </summary>
        /// <param name="expander">enthält die Erfassungsfelder der Finanzierung Leistungsempfänger</param>
        private void SetWertGruppeFinanzierungLeistungsempfaenger(BT_ErfassungsfeldInfo expander)
        {
            foreach (var efi in expander.KindInfos)
            {
                this.SetWertEfiFinanzierungLeistungsempfaenger(efi);
            }
        }
    }
}
