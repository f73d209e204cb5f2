/*
 * Part of the analysis form logic: a partial class that moves values between contract and consent
 * objects and the entry fields of the screen, each field identified by its string Schluessel.
 * SetWertEfiWerbeeinwilligung runs one way: it walks a consent field group and writes its values
 * into Analyse and Kunde, and it raises the WerbeeinwilligungDrucken flag. The GetWert… methods
 * run the other way. Each one casts its parameter to BT_Analyseparameter and narrows
 * parameterliste.Vertrag to one contract subtype. It then switches on the field key and returns
 * the matching contract value, often as the Schluessel of an info object. Keys a method does not
 * handle go through its default branch to the shared GetWertBestehenderVertrag.
 */
#region


using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

#endregion

namespace SYRIVO.Net.BL.AnalyseOF
{
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Properties - Ungebunden

        #region Handling Oberflächensteuerung, Drucken Einwilligung

        /// <summary>
        /// Copies the consent answers from the child fields of one expander into the analysis and
        /// the customer. Keys not listed below are skipped, so the expander may hold unrelated
        /// children.
        /// </summary>
        private void SetWertEfiWerbeeinwilligung(BT_ErfassungsfeldInfo expander)
        {
            // Only the direct children are switched on; the button row is the one nested group
            // looked into.
            foreach(BT_ErfassungsfeldInfo efi in expander.KindInfos)
            {
                switch(efi.Schluessel)
                {
                    case "EinwilligungInformationsanfrage": Analyse.EinwilligungInformationsanfrage = efi.WertBool();
                        break;

                    case "KontaktTelefon": Analyse.TelefonwerbungErwuenscht = efi.WertBool();
                        break;

                    case "KontaktEmail": Analyse.MailwerbungErwuenscht = efi.WertBool();
                        break;

                    case "KontaktEmailAdresse":
                        // The address is handed to the customer object rather than stored on
                        // Analyse like the three flags above.
                        Kunde.SetEMailfuerWerbeeinwilligung(efi.WertText());
                        break;

                    // The flag depends on whether a sign or print button child is present in the
                    // row, not on any value it holds.
                    case "GruppeButtonZeile":
                        foreach(BT_ErfassungsfeldInfo eFI in efi.KindInfos)
                        {
                            if(eFI.Schluessel == "ButtonUnterschreiben" || eFI.Schluessel == "ButtonDrucken")
                            {
                                // This method only ever sets the flag to true, never back to
                                // false, so once set it stays set for later calls.
                                WerbeeinwilligungDrucken = true;
                            }
                        }
                        break;
                }
            }
        }

        #endregion

        #endregion

        #region IBT_Oberflaechensteuerung Members

        /// <summary>
        /// Untyped entry point that checks the parameter type and then delegates to
        /// GetWertBestehenderVertrag.
        /// </summary>
        public object GetWertBestehenderVertragObj(BT_ErfassungsfeldInfo efi, object parameterlisteObj)
        {
            BT_Analyseparameter parameterliste = parameterlisteObj as BT_Analyseparameter;

            // A null parameter passes through as a null list; only a non-null object of another
            // type counts as an error.
            if(parameterlisteObj != null && parameterliste == null)
            {
                // The error is logged before it is thrown, so the failure is recorded even if a
                // caller catches it.
                var expce = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                                                              "GetWertBestehenderVertragObj benötigt ein Parameterliste-Objekt."), null);
                Log4BT.Fehler(BT_LogBereich.Kernsoftware, expce, "GetWertBestehenderVertragObj benötigt ein Parameterliste-Objekt.");
                throw expce;
            }

            return GetWertBestehenderVertrag(efi, parameterliste);
        }

        /// <summary>
        /// Answers the building fields from the property linked to the contract; every other key
        /// goes to the general contract lookup.
        /// </summary>
        public object GetWertImmobilie(BT_ErfassungsfeldInfo efi, object parameter)
        {

            // The parameter has to be a BT_Analyseparameter, because its properties are read next
            // without a null check.
            BT_Analyseparameter parameterliste = parameter as BT_Analyseparameter;
            BT_Analyse Analyse = parameterliste.Analyse;
            BT_BestehenderVertrag Vertrag = parameterliste.Vertrag;

            // Without an analysis or a contract there is nothing to look up, so every key,
            // including the default ones, yields null here.
            if(Analyse == null || Vertrag == null)
            {
                return null;
            }

            switch(efi.Schluessel)
            {
                
                case "WohnenGebaeudeWertTyp":
                    {
                        // Each case fetches the property again through Analyse.GetImmobilie; a
                        // contract with no property gives null for all four building keys.
                        BT_Immobilie immobilie = Analyse.GetImmobilie(Vertrag);
                        if(immobilie == null)
                        {
                            return null;
                        }
                        // The value unit is turned into an info object so that the field gets its
                        // selection key rather than the raw unit.
                        BT_GebaeudeWertInfo InfoErwrichtung = BT_GebaeudeWertInfo.Create(immobilie.Werteinheit);

                        if(InfoErwrichtung != null)
                        {
                            return InfoErwrichtung.Schluessel;
                        }
                    }
                    // If no info object matches the unit, the break reaches the final return null.
                    break;
                case "WohnenGebaeudeWert":
                    {
                        BT_Immobilie immobilie = Analyse.GetImmobilie(Vertrag);
                        if(immobilie == null)
                        {
                            return null;
                        }
                        return immobilie.Wert;	
                    }
                case "WohnenBaujahr":
                    {
                        BT_Immobilie immobilie = Analyse.GetImmobilie(Vertrag);
                        if(immobilie == null)
                        {
                            return null;
                        }
                        return immobilie.Baujahr;
                    }
                case "WohnenFlaeche":
                    {
                        BT_Immobilie immobilie = Analyse.GetImmobilie(Vertrag);
                        if(immobilie == null)
                        {
                            return null;
                        }
                        return immobilie.Wohnflaeche;
                    }

                default:
                    return GetWertBestehenderVertrag(efi, parameterliste);
            }

            return null;
        }

        /// <summary>
        /// Reads the covered risk areas of a legal protection contract.
        /// </summary>
        public object GetWertRechtsschutzVertrag(BT_ErfassungsfeldInfo efi, object parameter)
        {
            BT_Analyseparameter parameterliste = parameter as BT_Analyseparameter;
            // The cast yields null for any other contract type. In that case the five risk keys
            // give null, but the default branch still delegates.
            BT_RechtschutzVertrag analyseRS = parameterliste.Vertrag as BT_RechtschutzVertrag;

            switch(efi.Schluessel)
            {
                case "RisikoSparteVerkehr":
                    if(analyseRS != null)
                    {
                        return analyseRS.Verkehr;
                    }
                    // Each risk case breaks to the shared return null at the end when the contract
                    // is not a legal protection contract.
                    break;

                case "RisikoSparteBeruf":
                    if(analyseRS != null)
                    {
                        return analyseRS.Beruf;
                    }
                    break;

                case "RisikoSpartePrivat":
                    if(analyseRS != null)
                    {
                        return analyseRS.Privat;
                    }
                    break;

                case "RisikoSparteGrundstueckMiete":
                    if(analyseRS != null)
                    {
                        return analyseRS.GrundstueckMiete;
                    }
                    break;

                case "RisikoSparteStrafrecht":
                    if(analyseRS != null)
                    {
                        return analyseRS.Strafrechtsschutz;
                    }
                    break;

                default:
                    return GetWertBestehenderVertrag(efi, parameterliste);
            }

            return null;
        }

        /// <summary>
        /// Serves both building and contents contracts from one method by trying both casts on the
        /// same contract.
        /// </summary>
        public object GetWertGebaeudeHausratVertrag(BT_ErfassungsfeldInfo efi, object parameter)
        {
            BT_Analyseparameter parameterliste = parameter as BT_Analyseparameter;
            BT_WohngebaeudeVertrag gebaeude = parameterliste.Vertrag as BT_WohngebaeudeVertrag;
            BT_HausratVertrag hausrat = parameterliste.Vertrag as BT_HausratVertrag;

            // Building hazard keys answer only for a BT_WohngebaeudeVertrag and contents keys only
            // for a BT_HausratVertrag; a key for the other kind returns null.
            switch(efi.Schluessel)
            {
                case "VersicherteGefahrenFeuer":
                    if(gebaeude != null)
                    {
                        return gebaeude.Feuer;
                    }
                    return null;
                case "VersicherteGefahrenLeitungswasser":
                    if(gebaeude != null)
                    {
                        return gebaeude.Leitungswasser;
                    }
                    return null;
                case "VersicherteGefahrenSturm":
                    if(gebaeude != null)
                    {
                        return gebaeude.Sturm;
                    }
                    return null;
                // Elementar exists on both kinds under two keys: this one reads the building
                // contract and VersicherteGefahrenElementarHausrat reads the contents contract.
                case "VersicherteGefahrenElementar":
                    if(gebaeude != null)
                    {
                        return gebaeude.Elementar;
                    }
                    return null;
                case "VersicherteGefahrenElementarHausrat":
                    if(hausrat != null)
                    {
                        return hausrat.Elementar;
                    }
                    return null;
                case "VersicherteGefahrenUeberspannung":
                    if(hausrat != null)
                    {
                        return hausrat.Ueberspannung;
                    }
                    return null;
                case "VersicherteGefahrenFahrrad":
                    if(hausrat != null)
                    {
                        return hausrat.Fahrrad;
                    }
                    return null;
                case "VersicherteGefahrenRueckstau":
                    if(hausrat != null)
                    {
                        return hausrat.Rueckstau;
                    }
                    return null;
                case "VersicherteGefahrenElektronik":
                    if(hausrat != null)
                    {
                        return hausrat.Elektronik;
                    }
                    return null;
                // Unknown keys are delegated whatever the contract type, since neither cast result
                // is checked here.
                default:
                    return GetWertBestehenderVertrag(efi, parameterliste);
            }

        }

        /// <summary>
        /// Reads motor vehicle contract values; any other contract type gets null for every key,
        /// including those the default branch would handle.
        /// </summary>
        public object GetWertKfzVertrag(BT_ErfassungsfeldInfo efi, object parameter)
        {
            BT_Analyseparameter parameterliste = parameter as BT_Analyseparameter;
            BT_KfzVertrag analyseVertrag = parameterliste.Vertrag as BT_KfzVertrag;

            if(analyseVertrag == null)
            {
                return null;
            }

            switch(efi.Schluessel)
            {
                // Yes/no for a deductible. The partial cover amount wins and the full cover amount
                // is read only when it is null. TK=0, VK=300 gives 0, so false. TK=null, VK=150
                // gives true. Both null gives null.
                case "VtrgSelbstbeteiligungJN":
                    decimal? sbvkvtk = analyseVertrag.SelbstbeteiligungTK ?? analyseVertrag.SelbstbeteiligungVK;
                    if(sbvkvtk != null)
                    {
                        if(sbvkvtk > 0)
                        {
                            return true;
                        }
                        return false;
                    }
                    return null;
                case "VtrgSelbstbeteiligungWert":
                    // A stored 0.01m is treated like a missing amount, so the field shows empty
                    // for both null and 0.01m.
                    if(analyseVertrag.SelbstbeteiligungTK == null || analyseVertrag.SelbstbeteiligungTK == 0.01m)
                    {
                        return null;
                    }

                    return analyseVertrag.SelbstbeteiligungTK;
                // Same rule and same result as VtrgSelbstbeteiligungWert above; both keys read the
                // partial cover deductible.
                case "VtrgSelbstbeteiligungKfzTk":
                    {
                        if(analyseVertrag.SelbstbeteiligungTK == null || analyseVertrag.SelbstbeteiligungTK == 0.01m)
                        {
                            return null;
                        }

                        return analyseVertrag.SelbstbeteiligungTK;
                    }
                // Full cover deductible, with the same 0.01m treatment as the partial cover
                // amount.
                case "VtrgSelbstbeteiligungKfzVk":
                    {
                        if(analyseVertrag.SelbstbeteiligungVK == null || analyseVertrag.SelbstbeteiligungVK == 0.01m)
                        {
                            return null;
                        }

                        return analyseVertrag.SelbstbeteiligungVK;
                    }
                case "VtrgKfzKennzeichen":
                    {

                        return analyseVertrag.Kennzeichen;
                    }
                case "VtrgHsn":
                    {

                        return analyseVertrag.Herstellerschluessel;
                    }
                case "VtrgTsn":
                    {

                        return analyseVertrag.Typschluessel;
                    }
                // The no-claims classes are returned as info Schluessel values built from the
                // whole contract, and as null when no info object is found.
                case "VtrgSfKfzHaftpflicht":
                    {
                        BT_SfkHaftpflichtInfo erw = BT_SfkHaftpflichtInfo.Create(analyseVertrag);

                        if (erw != null)
                        {
                            return erw.Schluessel;
                        }
                        return null;
                    }
                case "VtrgSfVollkasko":
                    {
                        BT_SfkKaskoInfo erw = BT_SfkKaskoInfo.Create(analyseVertrag);

                        if (erw != null)
                        {
                            return erw.Schluessel;
                        }

                        return null;
                    }
                case "VtrgKmProJahr":
                    {
                        return analyseVertrag.Jahresfahrleistung;
                    }
                case "VtrgErstzulassung":
                    {
                        return analyseVertrag.Erstzulassung_DateTime;
                    }
                case "VtrgErstzulassungVN":
                    {

                        return analyseVertrag.ErstzulassungDurchVN_DateTime;
                    }
                // Without a list of add-on covers the answer is false, not null, unlike most of
                // the other keys here.
                case "VertragGapDeckung":
                    if(analyseVertrag.ZusatzVersicherung != null)
                    {
                        return analyseVertrag.ZusatzVersicherung.Any(x => x == BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung);
                    }
                    return false;
                // The cover type returns the info object's Text instead of its Schluessel, unlike
                // the other info-based keys in this method.
                case "VtrgKasko":
                    {
                        BT_KaskoArtInfo erw = BT_KaskoArtInfo.GetKaskoArtInfo(analyseVertrag);

                        if (erw != null)
                        {
                            return erw.Text;
                        }
                        return null;
                    }

                default:
                    return GetWertBestehenderVertrag(efi, parameterliste);
            }
        }

        /// <summary>
        /// Reads life and pension contract values; contracts of any other type give null before the
        /// switch is reached.
        /// </summary>
        public object GetWertLebenVertrag(BT_ErfassungsfeldInfo efi, object parameter)
        {
            BT_Analyseparameter parameterliste = parameter as BT_Analyseparameter;
            BT_LebenVertrag vertrag = parameterliste.Vertrag as BT_LebenVertrag;
            if(vertrag == null)
            {
                return null;
            }

            switch(efi.Schluessel)
            {
                case "VtrgTarifArt":
                    {
                        // Contracts for which IstBav() is true get the fixed company pension key
                        // without Create being called.
                        if(vertrag.IstBav())
                        {
                            return BT_TarifartVersorgungInfo.BetrieblicheAltersvorsorge.Schluessel;
                        }

                        BT_TarifartVersorgungInfo erw = BT_TarifartVersorgungInfo.Create(vertrag);

                        if(erw != null)
                        {
                            return erw.Schluessel;
                        }
                        return null;
                    }
                // Uses Create with no IstBav() check first, so for a company pension contract this
                // key can differ from VtrgTarifArt.
                case "VtrgDurchfuehrungsweg":
                    {
                        BT_TarifartVersorgungInfo erw = BT_TarifartVersorgungInfo.Create(vertrag);

                        if(erw != null)
                        {
                            return erw.Schluessel;
                        }
                        return null;
                    }
                case "VtrgFinanzForm":
                    {
                        BT_FinanzierungInfo erw = BT_FinanzierungInfo.Create(vertrag);

                        if(erw != null)
                        {
                            // The field gets the enum member name as text, not its numeric value.
                            return erw.FinanzForm.ToString();
                        }
                        return null;
                    }
                case "VtrgAGBeitrag":
                    return vertrag.GetArbeitgeberBeitrag();
                    
                case "RisikoVorgabeArt":
                    {
                        // Built for the risk insurance benefit type only; the payout mode is
                        // likewise returned as the enum name.
                        BT_AuszahlungInfo eI = BT_AuszahlungInfo.Create(vertrag, BT_ST_Versorgungsart.RisikoVersicherung);

                        if(eI != null)
                        {
                            return eI.Auszahlungsweise.ToString();
                        }
                        return null;
                    }
                case "RisikoLeistung":
                    {
                        // Takes the first benefit module of the risk insurance type; the Leistung
                        // collection is enumerated without a null check.
                        BT_Leistungsbaustein baustein = vertrag.Leistung.FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.RisikoVersicherung);

                        if(baustein != null)
                        {
                            return baustein.Wert;
                        }
                    }
                    return null;

                case "RisikoArt":
                    {
                        // The risk type is answered only for the BT_RisikoVertrag subtype of a
                        // life contract, and is null for other life contracts.
                        BT_RisikoVertrag ris = vertrag as BT_RisikoVertrag;
                        if (ris != null)
                        {
                            BT_RisikoArtInfo erw = BT_RisikoArtInfo.Create(ris);
                            if (erw != null)
                            {
                                return erw.Schluessel;
                            }
                        }
                        return null;
                    }

                default:
                    return GetWertBestehenderVertrag(efi, parameterliste);
            }
        }

        /// <summary>
        /// Reads capital asset contract values; other contract types get null for every key.
        /// </summary>
        public object GetWertKapitalVertrag(BT_ErfassungsfeldInfo efi, object parameter)
        {
            BT_Analyseparameter parameterliste = parameter as BT_Analyseparameter;
            BT_KapitalVertrag vertrag = parameterliste.Vertrag as BT_KapitalVertrag;

            if(vertrag == null)
            {
                return null;
            }

            switch(efi.Schluessel)
            {
                
                case "VtrgVermoegenArt":
                    // The asset type field takes its value as a combo box entry built from the
                    // whole contract.
                    return BT_VermoegenArtInfo.ComboBoxEintrag(vertrag);
            
                case "SonstigeTxt":
                        return vertrag.Bezeichnung;

                default:
                    return GetWertBestehenderVertrag(efi, parameterliste);
            }
        }

        /// <summary>
        /// Reads accident contract values, where sums and the pension come from contract methods
        /// and the daily allowances come straight from properties.
        /// </summary>
        public object GetWertUnfallVertrag(BT_ErfassungsfeldInfo efi, object parameter)
        {
            BT_Analyseparameter parameterliste = parameter as BT_Analyseparameter;
            // A contract of any other type leaves vertrag null, and the method then returns null
            // for every key.
            BT_UnfallVertrag vertrag = parameterliste.Vertrag as BT_UnfallVertrag;

            if(vertrag == null)
            {
                return null;
            }

            switch(efi.Schluessel)
            {
                case "VtrgGrundsumme":
                    return vertrag.GetUnfallGrundsumme();

                case "VtrgHoechsstumme":
                    return vertrag.GetUnfallHoechstsumme();

                case "VtrgRente":
                    return vertrag.GetUnfallRente();

                case "VtrgAssistance":
                    {
                        // The assistance option is mapped to an info object and returned as its
                        // Schluessel, or as null when Create finds none.
                        BT_UnfallAssistanceInfo erw = BT_UnfallAssistanceInfo.Create(vertrag);

                        if(erw != null)
                        {
                            return erw.Schluessel;
                        }
                        return null;
                    }

                case "VtrgUnfalltagegeld":
                    return vertrag.Unfalltagegeld;

                case "VtrgUnfallAbTag":
                    return vertrag.TagegeldAb;

                case "VtrgKrankenhaustagegeld":
                    return vertrag.Krankenhaustagegeld;

                case "VtrgKosmetischeOp":
                    return vertrag.KosmetischeOperationen;

                    
                case "VertragUebergangsleistung":
                    return vertrag.Uebergangsleistung;

                default:
                    return GetWertBestehenderVertrag(efi, parameterliste);
            }
        }

        /// <summary>
        /// Reads supplementary health and care contract values. When no such contract is given, the
        /// yes/no keys fall back to the existing private cover recorded in the person's analysis
        /// partner data.
        /// </summary>
        public object GetWertKrankenzusatzPflegeVertrag(BT_ErfassungsfeldInfo efi, object parameter)
        {
            BT_Analyseparameter parameterliste = parameter as BT_Analyseparameter;
            BT_PkvVertrag vertrag = parameterliste.Vertrag as BT_PkvVertrag;
            BT_Person person = parameterliste.Person;

            // Stays null when the parameter list has no person, and then the yes/no keys also
            // return null when there is no contract.
            BT_AnalysePartnerDaten analysePartnerdaten = null;

            if(person != null)
            {
                analysePartnerdaten = person.GetAnalysePartnerDaten();
            }

            switch(efi.Schluessel)
            {
                // A contract takes precedence over the partner data. Partner data are consulted
                // only when the contract is not a BT_PkvVertrag.
                case "VtrgZalrorixErgaenzungJN":
                    {
                        if(vertrag != null)
                        {
                            return vertrag.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.KV_Gesetzlich);
                        }
                        else if(analysePartnerdaten != null)
                        {
                            return analysePartnerdaten.HatBestehendePkv(BT_ST_KVZusatzProduktattribut.KV_Gesetzlich);
                        }
                        return null;
                    }

                case "VtrgZahnersatzJN":
                    {
                        if(vertrag != null)
                        {
                            return vertrag.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.Zahnersatz);
                        }
                        else if(analysePartnerdaten != null)
                        {
                            return analysePartnerdaten.HatBestehendePkv(BT_ST_KVZusatzProduktattribut.Zahnersatz);
                        }
                        return null;
                    }

                case "VtrgStationaerJN":
                    {
                        if(vertrag != null)
                        {
                            return vertrag.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.Stationaer);
                        }
                        else if(analysePartnerdaten != null)
                        {
                            return analysePartnerdaten.HatBestehendePkv(BT_ST_KVZusatzProduktattribut.Stationaer);
                        }
                        return null;
                    }

                // Bed count, amounts and the waiting week come only from the contract and have no
                // partner data fallback.
                case "VtrgStationaerAnzahlBetten":
                    {
                        if(vertrag != null)
                        {
                            BT_StationaerInfo erw = BT_StationaerInfo.Create(vertrag);

                            if(erw != null)
                            {
                                return erw.Schluessel;
                            }
                        }
                        return null;
                    }

                case "VtrgVorsorgeJN":
                    {
                        if(vertrag != null)
                        {
                            return vertrag.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.vorsorge);
                        }
                        else if(analysePartnerdaten != null)
                        {
                            return analysePartnerdaten.HatBestehendePkv(BT_ST_KVZusatzProduktattribut.vorsorge);
                        }
                        return null;
                    }

                case "VtrgKrankenhausTagegeldJN":
                    {
                        if(vertrag != null)
                        {
                            return vertrag.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.Krankenhaustagegeld);
                        }
                        else if(analysePartnerdaten != null)
                        {
                            return analysePartnerdaten.HatBestehendePkv(BT_ST_KVZusatzProduktattribut.Krankenhaustagegeld);
                        }
                        return null;
                    }

                case "VtrgKrankenhausTagegeldEur":
                    {
                        if(vertrag != null)
                        {
                            return vertrag.GetTagegeld(BT_ST_KVZusatzProduktattribut.Krankenhaustagegeld);
                        }
                        return null;
                    }

                case "VtrgPflegeTagEur":
                    {
                        if(vertrag != null)
                        {
                            return vertrag.GetTagegeld(BT_ST_KVZusatzProduktattribut.Pflegetagegeld);
                        }
                        return null;
                    }

                    // The monthly care amount is read with the daily care allowance attribute,
                    // through GetMonatsrente rather than GetTagegeld.
                    case "VtrgPflegeMonatEur":
                    {
                        if(vertrag != null)
                        {
                            return vertrag.GetMonatsrente(BT_ST_KVZusatzProduktattribut.Pflegetagegeld);
                        }
                        return null;
                    }
                    
                case "VtrgPflegeBahr":
                    {
                        if(vertrag != null)
                        {
                            return vertrag.StaatlicheFoerderung;
                        }
                        return null;
                    }

                case "VtrgKrankentagegeldAnJN":
                    {
                        if(vertrag != null)
                        {
                            return vertrag.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.KrankentagegeldAnspruch);
                        }
                        else if(analysePartnerdaten != null)
                        {
                            return analysePartnerdaten.HatBestehendePkv(BT_ST_KVZusatzProduktattribut.KrankentagegeldAnspruch);
                        }
                        return null;
                    }

                case "VtrgKrankentagegeldANEur":
                    {
                        if(vertrag != null)
                        {
                            return vertrag.GetTagegeld(BT_ST_KVZusatzProduktattribut.KrankentagegeldAnspruch);
                        }
                        return null;
                    }

                // Takes the first tariff type of the sick pay attribute and returns its starting
                // week, or null when the contract has no such tariff.
                case "VtrgKrankentagegeldAb":
                    {
                        if(vertrag != null)
                        {
                            BT_KVTarifart art = vertrag.Tarifart.FirstOrDefault(_art => _art.ArtID == BT_ST_KVZusatzProduktattribut.KrankentagegeldAnspruch);
                            return art == null ? null : art.AbWoche;
                        }
                        return null;
                    }

                case "VtrgKrankenAuslandJN":
                    {
                        if(vertrag != null)
                        {
                            return vertrag.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.Auslandsreisekrankenversicherung);
                        }
                        else if(analysePartnerdaten != null)
                        {
                            return analysePartnerdaten.HatBestehendePkv(BT_ST_KVZusatzProduktattribut.Auslandsreisekrankenversicherung);
                        }
                        return null;
                    }

                case "VtrgTarif":
                    {
                        // Only a string-typed field gets its maximum length from
                        // BT_Produktbaustein.Bezeichnung; fields of other types skip this step.
                        BT_ErfassungsfeldInfo<string> stringEfi = efi as BT_ErfassungsfeldInfo<string>;
                        if(stringEfi != null)
                        {
                            // This side effect runs before the contract check, so the field length
                            // is set even when no contract is present.
                            stringEfi.SetMaxLaenge("Bezeichnung", typeof(BT_Produktbaustein));
                        }

                        if(vertrag != null)
                        {
                            return vertrag.Bezeichnung;
                        }
                        return null;
                    }

                case "VtrgSelbstbeteiligungWert":
                    if(vertrag != null)
                    {
                        return vertrag.Selbstbeteiligung;
                    }
                    return null;

                // Returns IstBkv from the contract, or null without one.
                case "Bkv":
                    if(vertrag != null)
                    {
                        return vertrag.IstBkv;
                    }
                    return null;

                // Unhandled keys are delegated even when vertrag is null, because this method has
                // no early return on a missing contract.
                default:
                    return GetWertBestehenderVertrag(efi, parameterliste);
            }
        }

        #endregion
    }
}
