/*
 * Validates a person's occupation for a life product and returns either the first error found or a
 * hint with the highest allowed BU/DU end age and pension. It also sets display names on the main
 * insurance, the life product and the sales product, sets start dates, the discount rate and the
 * investment portfolio of a main insurance. It builds target PDF file names and writes the add-on
 * form PDF and the VVG print to a target path, each through a temporary file. These members share
 * the instance state LebenProdukt, VerkaufsProdukt, Antrag, Daten and Meldungen. Several steps
 * depend on call order, such as the naming order in SetzeAlleBezeichnungen and saving the document
 * requests before they are deleted.
 */
#region ***   Using            ***

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Properties;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Basis = SYRIVO.Net.BL.Basis.BT_Basis;

#endregion

namespace SYRIVO.Net.BL.Leben
{
    public partial class BT_Leben : BT_LebenBasis, IBT_BiproLebenWebservice
    {
        #region ***   Methoden         ***

        /// <summary>
        /// Returns null when an input is missing, when no life product exists or when there is
        /// nothing to report. With _pruefen set, it returns the first failed occupation check as an
        /// error. Otherwise, unless it is a preliminary query, it may return a hint with the
        /// maximum end age and maximum monthly pension. It is static, so it depends only on its
        /// arguments.
        /// </summary>
        public static IBT_Meldung PruefeLVBeruf(BT_Verkaufsprodukt _verkaufsprodukt, BT_Person _person, Boolean _pruefen, Boolean _istPersonKind, Boolean _versorgerMitversichern, Boolean _istVorabanfrage)
        {
            if (_verkaufsprodukt == null)
            {
                return null;
            }

            if (_person == null)
            {
                return null;
            }

            // Only the first life product of the sales product is checked; any further products
            // are ignored.
            var produkt = _verkaufsprodukt.GetLebenProdukte().FirstOrDefault();

            if (produkt == null)
            {
                return null;
            }

            BT_Elementarprodukt hauptVers = null;

            // hauptVers may stay null. Every later use of it sits behind a null check, including
            // the one inside the block guarded before the hint section.
            hauptVers = produkt.GetHauptVersicherung();

            var beruf = _person.GetBeruf();

            // Prüfung der Berufe im Handlungsstrang
            if (_pruefen)
                {
                    // das Freitextfeld Beruf ist zwangsweise notwendig; es muss ein Berufkriterium ermittelt werden
                    if (String.IsNullOrWhiteSpace(beruf))
                        return BT_MeldungsFactory.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler,
                            BT_ST_Meldung.NichtErkannt,
                            "Bitte Beruf erfassen.");

                    // An entry that does not match a listed job title exactly is searched instead.
                    // Between 2 and 999 hits asks the user to use the search button. Any other
                    // count, including exactly 1 hit or 0 hits, gives the not-found error, so a
                    // single fuzzy hit is not accepted automatically.
                    if (!String.IsNullOrWhiteSpace(beruf) &&
                        !BT_LebenBerufe.LebenBerufsbezeichnungenAlsArray().Contains(beruf))
                    {
                        //Die Eingabe ist nicht in der Berufeliste vorhanden.
                        var berufstreffer = BT_LebenBerufe.Berufesuche(beruf, false);

                        if (berufstreffer.Count > 1 && berufstreffer.Count < 1000)
                        {
                            return BT_MeldungsFactory.Instance.GetBT_Meldung(
                                BT_ST_Meldungsart.Fehler,
                                BT_ST_Meldung.NichtErkannt,
                                "Bitte starten Sie die Berufesuche über den Suchbutton. Für diesen Suchbegriff gibt es mehrere Treffer.");
                        }
                        
                        return BT_MeldungsFactory.Instance.GetBT_Meldung(
                               BT_ST_Meldungsart.Fehler,
                               BT_ST_Meldung.NichtErkannt,
                               "Der erfasste Beruf konnte nicht in der Berufeliste gefunden werden. Bitte neu erfassen.");
                    }
                    
                    //Offensichtlich ist ein Kind Schüler oder nicht-Schüler und deswegen auch kein Student. Trotzdem hat die Person den Beruf Student
                    //und möchte eine BiMa-BU haben. In dem Fall wird eine Fachrichtung benötigt.
                    if (hauptVers != null && hauptVers.IstBieneMaja() && _istPersonKind &&
                        _person.IstStudent() && !_person.IstBerufStudentSchuelerBu())
                    {
                        // Applies only when the main insurance reports IstBieneMaja, the person is
                        // a child, the person counts as a student and the occupation is not the
                        // student/pupil BU occupation. In that case a field of study is required
                        // and an error is returned.
                        return BT_MeldungsFactory.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler,
                            BT_ST_Meldung.NichtErkannt,
                            Resource.FehlerKindStudentMitFachrichtung);
                    }

                    // When no criteria are found for the occupation, both the Student/in group
                    // check and PruefeBerufAblehner are skipped and validation passes.
                    var berufkriterien = BT_LebenBerufe.GetBerufkriterien(beruf); 
                    
                    if (berufkriterien != null)
                    {
                        // The match looks for "Student/in " with a trailing space. Plain
                        // "Student/in" passes, while a longer entry that starts with it and falls
                        // in group _11 is rejected.
                        if (!String.IsNullOrEmpty(beruf) && 
                            beruf.Contains("Student/in ") && 
                            berufkriterien.Berufsgruppe == BT_EnumBerufsgruppeErweitert._11)
                        {
                            return BT_MeldungsFactory.Instance.GetBT_Meldung(
                                BT_ST_Meldungsart.Fehler,
                                BT_ST_Meldung.NichtErkannt,
                                "Für diesen Beruf kann keine BU abgeschlossen werden. Geben Sie bitte \"Student/in\" ein, um eine Schüler-BU abzuschließen.");
                        }
                        
                        // A non-null result from the refusal check ends validation with that
                        // message.
                        var meldung = PruefeBerufAblehner(_person, hauptVers); 
                        
                        if (meldung != null)
                        {
                            return meldung;
                        }
                    }
                }

                // Zeigt die max. BU-/DU-Rente und das max. Endalter an.

            if (!_istVorabanfrage && hauptVers != null && !hauptVers.IstPflegeRente() && !hauptVers.IstNES() && !hauptVers.IstSgu() && !hauptVers.IstBestattungsversorgung())
            {
                // The hint is only built outside a preliminary query and for main insurances that
                // are not care pension, NES, Sgu or funeral provision. If nothing is appended, the
                // method falls through to return null.
                StringBuilder sb = new StringBuilder();

                IBT_Meldung budummyMsg = null;
                IBT_Meldung komfortbudummyMsg = null;
                // The end age is computed twice from the occupation list, once for the BU variant
                // and once for the Komfort variant. The out messages are passed in, but the texts
                // below use only the returned ages.
                int? endAlterMax = BT_ZVS_Buz.MaxEndalterAusBerufeliste(_person, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU, out budummyMsg);
                int? endAlterKomfortMax = BT_ZVS_Buz.MaxEndalterAusBerufeliste(_person, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU, out komfortbudummyMsg);

                if (endAlterMax != null)
                {
                    // Example: base 67 and Komfort 65 give "beträgt 67 Jahre (Komfort: 65 Jahre)".
                    // If the Komfort value is null or equal, only 67 is shown. If the base age is
                    // null, no end-age text appears, even when a Komfort age exists.
                    if (endAlterKomfortMax != null && endAlterKomfortMax != endAlterMax)
                    {
                        sb.Append(String.Format("Das max. zulässige BU-/DU-Endalter aufgrund des Berufs beträgt {0} Jahre (Komfort: {1} Jahre).", endAlterMax, endAlterKomfortMax));
                    }
                    else
                    {
                        sb.Append(String.Format("Das max. zulässige BU-/DU-Endalter aufgrund des Berufs beträgt {0} Jahre.", endAlterMax));
                    }
                }

                // Pension limits are reported only when the provider is not co-insured.
                if (!_versorgerMitversichern)
                {
                    decimal? ZwoRentemax = BT_BuzRenteEurVorgabe.GetBuzMaxRenteAusBeruf(_person, false);
                    decimal? komfortZwoRentemax = BT_BuzRenteEurVorgabe.GetBuzMaxRenteAusBeruf(_person, true);

                    //Es ist nicht einsichtig, eine maximale BU Rente auszugeben, wenn ich eine Schülerbu ansetzen möchte
                    if (ZwoRentemax != null && !_person.IstBerufSchuelerStudentSchuelerBu())
                    {
                        // A line break is added only to separate the pension text from an end-age
                        // text already written.
                        if (sb.Length > 0)
                        {
                            sb.Append(System.Environment.NewLine);
                        }

                        // Follows the same rule as the end age: the Komfort amount is shown in
                        // parentheses only when it is known and differs from the base amount.
                        if (komfortZwoRentemax != null && komfortZwoRentemax != ZwoRentemax)
                        {
                            sb.Append(String.Format("Die max. monatliche zulässige BU-/DU-Rente aufgrund des Berufs beträgt {0} EUR (Komfort: {1} EUR) + Bonusrente.", ZwoRentemax, komfortZwoRentemax));
                        }
                        else
                        {
                            sb.Append(String.Format("Die max. monatliche zulässige BU-/DU-Rente aufgrund des Berufs beträgt {0} EUR + Bonusrente.", ZwoRentemax));
                        }
                    }

                    // For the pupil/student school-BU occupation, a known school pension limit
                    // replaces everything built so far. The builder is cleared, so the hint starts
                    // with a line break followed by only the school-inability text. hauptVers is
                    // non-null here because of the guard on the enclosing block.
                    if (_person.IstBerufSchuelerStudentSchuelerBu() && 
                        !hauptVers.IstBasisRente())
                    {
                        decimal? sbzZwoRentemax = BT_BuzRenteEurVorgabe.MaxMtlSummeSchueler(_person, hauptVers);

                        if (sbzZwoRentemax != null)
                        {
                            sb.Clear();
                            sb.Append(System.Environment.NewLine);
                            sb.Append(String.Format("Die max. monatlich zulässige Schulunfähigkeits-Rente beträgt {0} EUR + Bonusrente", sbzZwoRentemax));
                        }
                    }

                }

                // The hint is created with no message code; only the collected text is passed.
                if (sb.Length > 0)
                {
                    return BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, sb.ToString());
                }
            }

            return null;
        }

        /// <summary>
        /// Overwrites the main insurance name with the tariff string built from the product and
        /// PartnerListe. Nothing happens when the product or its main insurance is null.
        /// </summary>
        public void SetBezeichungHV(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            var hauptVers = _lebenProdukt.GetHauptVersicherung();

            if (hauptVers == null) return;
            hauptVers.Bezeichnung = BT_LebenBasis.ErzeugeTarifstring(_lebenProdukt, false, true, PartnerListe);
        }

        public void SetBezeichnungLebenprodukt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            // Sets the product name to the screen display tariff text, which also uses
            // PartnerListe.
            _lebenProdukt.Bezeichnung = TarifBezeichnungFuerBildschirmausgabe(_lebenProdukt, PartnerListe);
        }

        /// <summary>
        /// Rebuilds the sales product name from all of its products' names. Starting from null
        /// keeps repeated calls from piling up text. Empty names are skipped, and later names are
        /// joined with " +" with no space after the plus. Example: names "A", null, "B" give "A
        /// +B".
        /// </summary>
        public void SetBezeichnungVerkaufsprodukt()
        {
            VerkaufsProdukt.Bezeichnung = null;

            foreach (var produkt in VerkaufsProdukt.Produkt)
            {
                var bezeichnung = produkt.Bezeichnung;

                if (String.IsNullOrEmpty(VerkaufsProdukt.Bezeichnung))
                {
                    VerkaufsProdukt.Bezeichnung = bezeichnung;
                }
                else
                {
                    if (!String.IsNullOrEmpty(bezeichnung))
                    {
                        VerkaufsProdukt.Bezeichnung += " +";
                        VerkaufsProdukt.Bezeichnung += bezeichnung;
                    }
                }
            }
        }

        /// <summary>
        /// The order matters. The product names must be set before the sales product name is
        /// rebuilt, because the last step reads each product's Bezeichnung, including
        /// LebenProdukt's when it is among VerkaufsProdukt.Produkt.
        /// </summary>
        public void SetzeAlleBezeichnungen()
        {
            SetBezeichungHV(LebenProdukt);
            SetBezeichnungLebenprodukt(LebenProdukt);
            SetBezeichnungVerkaufsprodukt();
        }

        /// <summary>
        /// Passes the same start date to the main life product and, if one exists, to the product
        /// with a second main insurance.
        /// </summary>
        public void SetBeginn(DateTime? _beginn)
        {
            LebenProdukt.SetBeginn(_beginn);

            if (LebenProduktMitZweiterHV != null)
            {
                LebenProduktMitZweiterHV.SetBeginn(_beginn);
            }
        }

        /// <summary>
        /// The surplus data is reset for this product before its discount rate is read. The rate is
        /// round-tripped through its string form; if parsing fails, TryParse leaves 0 and that 0 is
        /// stored on the main insurance.
        /// </summary>
        private void SetRechnungszins(BT_Produkt _lebenProdukt)
        {
            var hauptVers = GetHauptversicherungMitException(_lebenProdukt, "SetRechnungszins");

            ResetUeberschuesse(_lebenProdukt);

            Decimal rechnungszins;

            Decimal.TryParse(Ueberschuesse.RechnungsZins.ToString(), out rechnungszins);
            hauptVers.Rechnungszins = rechnungszins;  
        }

        /// <summary>
        /// Has three paths. If investment is not allowed, non-guarantee portfolio entries and the
        /// pre-annuity investment are removed. If it is allowed but no depot number is given, the
        /// investment portfolio is cleared except for guarantee funds. If a depot number is given,
        /// the investment portfolio is created or filled and linked to that depot. A null main
        /// insurance is ignored.
        /// </summary>
        public void SetInvestmentanlage(int? _depotNr, BT_Elementarprodukt _hv)
        {
            if (_hv == null) return;

            Boolean investmentAnlage = _hv.IstInvestmentAnlageErlaubt();

            if (_depotNr == null || !investmentAnlage)
            {
                if (!investmentAnlage)
                {
                    //if nicht Garantiefonds -> löschen
                    _hv.FondsPortfolio.RemoveAll(_eintrag => (_eintrag.FondsAnteil != null && !_eintrag.FondsAnteil.Any(_eintrag2 => _eintrag2.Garantiefonds == true)));

                    // After the portfolio cleanup, the investment chosen for the period before the
                    // annuity starts is also removed, so no surplus use still points at it.
                    BT_UeberschussInfo.LoescheInvestmentanlageVorRentenbeginn(_hv);

                    return;
                }

                var topPortfolioeintrag = _hv.GetInvestmentanlagePortfolio();

                if (topPortfolioeintrag != null)
                {
                    topPortfolioeintrag.Depotnummer = null;
                    topPortfolioeintrag.Bezeichnung = null;

                    // "!= true" also removes fund shares whose Garantiefonds flag is null, so only
                    // funds explicitly marked as guarantee funds remain.
                    topPortfolioeintrag.FondsAnteil.RemoveAll(_fonds => _fonds.Garantiefonds != true);
                }

                // Keeps entries with no fund shares, entries holding at least one guarantee fund,
                // and entries with a Portfolioart. It removes only share-holding entries without a
                // guarantee fund and without a Portfolioart.
                _hv.FondsPortfolio.RemoveAll(_eintrag =>
                                                     {
                                                         if (_eintrag.FondsAnteil != null)
                                                         {
                                                             if (!_eintrag.FondsAnteil.Any(_eintrag2 => _eintrag2.Garantiefonds == true))
                                                             {
                                                                 return _eintrag.Portfolioart == null;
                                                             }
                                                         }
                                                         return false;
                                                     });

                return;
            }


            var investPortfolio = _hv.GetInvestmentanlagePortfolio();

            if (investPortfolio == null)
            {
                // An empty portfolio is added and then looked up again. If the lookup still finds
                // no investment portfolio, the depot number is not set and nothing further
                // happens.
                _hv.FondsPortfolio.Add(new BT_FondsPortfolio());
            }

            investPortfolio = _hv.GetInvestmentanlagePortfolio();

            if (investPortfolio != null)
            {
                investPortfolio.Depotnummer = _depotNr;

                // The fund shares of the investment portfolio are filled through a new
                // BT_FondsInfo.
                var fondsInfo = new BT_FondsInfo(null, null);

                if (fondsInfo != null)
                {
                    fondsInfo.BestueckeFondsanteile(investPortfolio);
                }

                // ModellKRI_104
                if (_hv.UeberschussverwendungVorLeistung != BT_EnumUeberschussverwendungErweitert.ModellKRI_104)
                {
                    // The surplus use before the annuity starts is switched to investment, except
                    // when ModellKRI_104 is set, which stays unchanged.
                    BT_UeberschussInfo.SetzeVorRentenbeginn(BT_EnumUeberschussverwendungBasis.Investmentanlage_12, _hv);
                }                
            }
        }

        #endregion

        #region ***   Pdf Pfad         ***
        
        /// <summary>
        /// Dateiname im Destinatorformat, der zum Speichern verwendet wird.
        /// Evtl. ist diese Funktionalität in Zukunft auszulagern
        /// Im Moment wird dieser Dateiname für die Betreff des Mailversands verwendet.
        /// 1. Name Empfänger (VP* oder VN bei BAV)
        /// 2. Beraternummer
        /// 3. Plusnr oder Partnernr (je nachdem, was zuerst ermittelbar)
        /// 4. Name Vermittler / Risikoträger (wenn zuweisbar)
        /// 5. Tarifart
        /// 6. Tarif
        /// 7. Variante
        /// 8. Beraterguid
        /// 9. Timestamp
        /// 10. Guid
        /// </summary>
        /// <returns></returns>
        public virtual String CalneDexDateiname
        {
            // Each read produces the target PDF name again and passes it through the file-name
            // adjustment for this format.
            get
            {
                return BT_AllgemeineFunktionen.DateinameFuerBTnetdateiAnpassen(ZielPdfDateiname);
            }
        }

        /// <summary>
        /// Dateiname im Destinatorformat, der zum Speichern verwendet wird.
        /// Evtl. ist diese Funktionalität in Zukunft auszulagern
        /// 1. Name Empfänger (VP* oder VN bei BAV)
        /// 2. Beraternummer
        /// 3. Plusnr oder Partnernr (je nachdem, was zuerst ermittelbar)
        /// 4. Name Vermittler / Risikoträger (wenn zuweisbar)
        /// 5. Tarifart
        /// 6. Tarif
        /// 7. Variante
        /// 8. Timestamp
        /// 9. Guid
        /// </summary>
        /// <returns></returns>
        public override String ZielPdfDateiname
        {
            get
            {
                var lebenProdukt = LebenProdukt;
                // Each read generates the whole name again from the current LebenProdukt.
                return GeneriereZielPdfDateiname(lebenProdukt);
            }
        }

        /// <summary>
        /// Builds the name in parts: recipient name, tariff type, advertising name, gross premium
        /// and then the date/guid suffix. The result is made conform and may get a "TEST_" prefix;
        /// if the name ends up blank, a tmp_ name with a GUID is used.
        /// </summary>
        public String GeneriereZielPdfDateiname(BT_Produkt _lebenProdukt)
        {
            String pdfDateiname = null;
            String vorgangsnummerEvlKunde = null;

            // Only for company pension (BAV) products is the insured person's PartnerID passed on
            // to the name lookup.
            if (_lebenProdukt != null && _lebenProdukt.IstBav())
            {
                BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();

                if (hv?.VersichertePerson != null)
                {
                    vorgangsnummerEvlKunde = hv.VersichertePerson.PartnerID;
                }
            }
            // The name starts out null; this call supplies the name and first-name part.
            pdfDateiname = GetNameVornameFuerZielPdfDateiname(pdfDateiname, vorgangsnummerEvlKunde);

            var version = BT_Basis.GetModul(Daten);
            string tarifart = null;

            // Specific BAV modules map to fixed codes. The generic BAV module uses the contract's
            // implementation path. Any other module, or a generic BAV with no matching path,
            // leaves tarifart null and falls back to the module's name below.
            switch (version)
            {
                case Global.Version.Modul.BAV_SteuerSV:
                    tarifart = "bAVSteuerSv";
                    break;
                case Global.Version.Modul.BAV_Direktversicherung:
                    tarifart = "DV";
                    break;
                case Global.Version.Modul.BAV_Pensionskasse:
                    tarifart = "PK";
                    break;
                case Global.Version.Modul.BAV_Unterstützungskasse:
                    tarifart = "UK";
                    break;
                case Global.Version.Modul.BAV:
                    //BAV            
                    if (_lebenProdukt != null && _lebenProdukt.BAV != null)
                    {
                        if (_lebenProdukt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung)
                        {
                            tarifart = "DV";
                        }
                        else if (_lebenProdukt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse)
                        {
                            tarifart = "PK";
                        }
                        else if (_lebenProdukt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse)
                        {
                            tarifart = "UK";
                        }
                    }
                    break;
            }

            if (tarifart == null)
                tarifart = (BT_Basis.GetModul(Daten)).ToString();

            if (!String.IsNullOrWhiteSpace(tarifart))
                pdfDateiname = pdfDateiname + tarifart + "_";

            var charakterTarif =
                GetWerbename(_lebenProdukt, false, false);

            if (!String.IsNullOrWhiteSpace(charakterTarif))
                pdfDateiname = pdfDateiname + charakterTarif + "_";

            // The premium is taken for the desired payment frequency. A null product gives 0, and
            // no amount part is then added.
            var bruttoBeitrag = _lebenProdukt?.Get_Bruttobeitrag(_lebenProdukt.GewuenschteZahlungsweise) ?? Decimal.Zero;

            // Example: 120 gives "120EUR_" and 120.5 gives "120.50EUR_". The decimal separator
            // follows the current culture.
            if (bruttoBeitrag > Decimal.Zero)
                if (Math.Floor(bruttoBeitrag) == bruttoBeitrag)
                {
                    pdfDateiname += String.Format("{0:#}EUR_", bruttoBeitrag);
                }
                else
                {
                    pdfDateiname += String.Format("{0:#.00}EUR_", bruttoBeitrag);
                }

            // The date/guid part is added before the conformity step, so that part is made conform
            // too.
            pdfDateiname = BT_AllgemeineFunktionen.GetDatumGuidFuerZielPdfDateiname(pdfDateiname);

            pdfDateiname = BT_AllgemeineFunktionen.KonformenDateinamenHerstellen(pdfDateiname);

            //alleine der DruckJob weiß, ob die Testkennzeichen in den Daten gesetzt sind. Dieses Kennzeichen dann alleine hier in den Dateinamen einbringen
            if (TAA != null)
            {
                // The "TEST_" prefix is added after the conformity step and ahead of the whole
                // name.
                if (TAA.Test == true)
                {
                    pdfDateiname = string.Format("TEST_{0}", pdfDateiname);
                }
            }
            //Wenn Dateiname leer ist, dann tmp_GUID.pdf nehmen. 
            if (String.IsNullOrWhiteSpace(pdfDateiname))
                return "tmp_" + Guid.NewGuid() + ".pdf";

            // This value is also the source for CalneDexDateiname.
            return pdfDateiname;
        }

        #endregion

        #region  ***   Zusatzformulare   ***

        /// <summary>
        /// Uses Kunde as the recipient whose email address is checked.
        /// </summary>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZusatzformulareFuerAntrag(string _zielPdfPfad)
        {
            return ErzeugeZusatzformulareFuerAntrag(_zielPdfPfad, Kunde);
        }

        /// <summary>
        /// Wichtig: In diesem Fall wird nur die Kopie einer PDF an der Zielpfad erstellt
        /// 
        /// </summary>
        /// <param name="_zielPdfPfad"></param>
        /// <param name="_empfaenger"></param>
        /// <returns></returns>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZusatzformulareFuerAntrag(string _zielPdfPfad, BT_Partner _empfaenger)
        {
            // When the delivery form is email and the recipient's address is empty or lacks an
            // '@', an error entry is collected. Generation still continues, and the entry is
            // returned with the result.
            BT_FormDerAushaendigungZusatzformulare formDerAushaendigung = BT_FormDerAushaendigungZusatzformulare.Create(Antrag);

            //bis inkl. 3.0v war es in den Zusatzformularen vorgesehen, dass die Email-Adresse von Dritten manuell angegeben wird
            //das wurde aber nie übernommen
            //in 4.0 soll deshalb der erste Empfänger die Email-Adresse bekommen
            List<BT_ErfassungsfeldInfo> _result = new List<BT_ErfassungsfeldInfo>();

            if (formDerAushaendigung != null)
            {
                if (formDerAushaendigung.Schluessel == BT_FormDerAushaendigungZusatzformulare.Email.Schluessel)
                {
                    String email = _empfaenger.EMail();

                    if (String.IsNullOrEmpty(email) || !email.Contains('@'))
                    {
                        _result.Add(new BT_ErfassungsfeldInfo()
                        {
                            Schluessel = "Fehler",
                            AnzeigeText = "Bitte geben Sie eine gültige E-Mail-Adresse des Empfängers an."
                        });
                        _result.ToArray();
                    }
                }
            }

            //löschen bereits aktueller vorhandener Benachrichtigungen - notwendiger Dokumentarten
            LoescheDateienUndDokAnforderungen(Antrag);

            //Dokumentanforderungenanlegen, beim neuen Verbraucher für den Antrag ist das wahlweise
            //zwangsweise für den Antrag die notwendigen Dokumentarten setzen
            SetzeAlleBenoetigteAnlagenZumAntrag(LebenProdukt, false);

            // A random temporary file name is used as the print source, so the target path is
            // written only by copying or by password protection.
            var path = BT_Druckausgabesteuerung.GetZufaelligenPDFDateinamen(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, "_erzeugeZusatzformulare_tmp_quellPdf_");

            // A document count of two or more marks the print as an application.
            var istAntrag = Daten.Dokumentanforderung.Count >= 2; //Kundenbestätigung und Zusatzformulare

            ErzeugeDruckAusgabeAlsPdf(path, istAntrag, false, false);

            // The temporary PDF is copied or password-protected with PdfSchluessel2 and is always
            // deleted in the finally block, even when that step fails. File.Copy throws if the
            // target file already exists.
            if (File.Exists(path))
            {
                try
                {
                    //wenn keine Verschlüsselung gewünscht dann kopieren - sonst Passwort hinzufügen
                    if (Antrag.ZusatzFormulareVerschluesseln == true)
                    {
                        PdfHelfer.SetzePasswort(path, _zielPdfPfad, Antrag.PdfSchluessel2);
                    }
                    else
                    {
                        File.Copy(path, _zielPdfPfad);
                    }
                }
                finally
                {
                    File.Delete(path);
                }
            }

            // Contains at most the email error entry; print problems are not reported here.
            return _result.ToArray();
        }

        #endregion

        #region ***   Meldungen        ***

        /// <summary>
        /// Liefert Liste mit Meldungen der PDF-Erzeugung zurück
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<IBT_Meldung> ErzeugeVvgDruckausgabeMitMeldungen(string _zielPdfPfad, Boolean _isAntrag, string _button = null)
        {
            // Checks the password and email first and returns those messages without printing if
            // there are any. Otherwise it prints to a temporary file and places it at the target
            // path, restores the earlier document requests and returns the print messages.
            BT_List<IBT_Meldung> _results = new BT_List<IBT_Meldung>();
            BT_FormDerAushaendigung formDerAushaendigung = BT_FormDerAushaendigung.Create(Antrag);

            //in TBT werden einmal die ansonsten bipro-konformen Schlüsselworte PdfSchluessel1/2 für die PDF-Verschlüsselung
            //und für das Evridex eigene Dokument-Management die Begriffe zendelio_passwort1/2 verwendet.
            //Das Tarifierungsergebnis (die Daten) gehen immer nur an eine andere Instanz (den Antrag oder eine Dokumentenschnittstelle),
            //deswegen habe ich beschlossen sich an den Bipro-Vorgaben und nicht an den ZENDELIO-Werten zu orientieren
            //daher ist für diesen Funktionsauruf der PdfSchluessel1 passend
            String passwort = Daten.PdfSchluessel1;


            // For BAV, the employer found through the insured person's PartnerID is checked;
            // otherwise the policyholder is checked. The result list is passed along as well.
            IEnumerable<IBT_Meldung> _pwMeldungen = null;
            if (LebenProdukt.IstBav())
            {
                BT_Person person = VersichertePerson;
                BT_Partner arbeitgeber = Daten.GetArbeitgeber(person.PartnerID).FirstOrDefault();

                _pwMeldungen = PruefeKennwortEmail(Antrag, formDerAushaendigung, passwort, arbeitgeber, _results);
            }
            else
            {
                _pwMeldungen = PruefeKennwortEmail(Antrag, formDerAushaendigung, passwort, VersicherungsNehmer, _results);
            }

            // Any password or email message stops the method before files or document requests are
            // touched.
            if (_pwMeldungen != null && _pwMeldungen.Count() > 0)
            {
                return _pwMeldungen;
            }

            // Trick 17: Es dürfen nur die notwendigen Anlagen an Evridex geschickt werden - für beide Antragsversionen
            BT_List<BT_Dokumentanforderung> bisherigeAnlagen = new BT_List<BT_Dokumentanforderung>();
            // The document requests are copied before they are deleted, because deleting them
            // changes what gets printed. The copy is assigned back to Daten.Dokumentanforderung in
            // both branches below.
            foreach (BT_Dokumentanforderung eintrag in Antrag.Dokumentanforderung)
            {
                bisherigeAnlagen.Add(eintrag);
            }

            LoescheDateienUndDokAnforderungen(Antrag);

            var pathZufaelligenDateinamen = BT_Druckausgabesteuerung.GetZufaelligenPDFDateinamen(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, "_tmp_quellPdf_");
            // The BU compass case prints from KompassProdukt; all other cases print from
            // LebenProdukt.
            var produkt = IstBUkompass ? KompassProdukt : LebenProdukt;

            // Printing happens only for an application or the "SEND" button. In every other case
            // only the document requests are restored.
            if (_isAntrag || _button == "SEND") //die Saveas macht keinen Druck
            {
                SetzeVerbraucherinformationenGesamt(produkt);
                var druckMeldungen = ErzeugeDruckAusgabeAlsPdf(pathZufaelligenDateinamen, true);

                // Trick 17
                Daten.Dokumentanforderung = bisherigeAnlagen;
                if (druckMeldungen != null && druckMeldungen.Count() > 0)
                {
                    _results.AddRange(druckMeldungen);
                }

                if (File.Exists(pathZufaelligenDateinamen))
                {
                    try
                    {
                        // Without email delivery, the PDF is encrypted only when
                        // AngebotVerschluesseln is set. With email delivery it is always protected
                        // with PdfSchluessel1.
                        if (formDerAushaendigung == null || formDerAushaendigung.Schluessel != BT_FormDerAushaendigung.Email.Schluessel)
                        {
                            //wenn keine Verschlüsselung gewünscht dann kopieren - sonst Passwort hinzufügen
                            if (Antrag.AngebotVerschluesseln == true)
                            {
                                PdfHelfer.SetzePasswort(pathZufaelligenDateinamen, _zielPdfPfad, passwort);
                            }
                            else
                            {
                                File.Copy(pathZufaelligenDateinamen, _zielPdfPfad);
                            }
                        }
                        else
                        {
                            PdfHelfer.SetzePasswort(pathZufaelligenDateinamen, _zielPdfPfad, passwort);
                        }
                    }
                    finally
                    {
                        //die temp PDF löschen, wenn sie vorhanden ist
                        if (File.Exists(pathZufaelligenDateinamen)) File.Delete(pathZufaelligenDateinamen);
                    }
                }
            }
            else
            {
                Daten.Dokumentanforderung = bisherigeAnlagen;
            }
            // The instance messages are cleared whichever branch ran; the print messages have
            // already been copied into the result list.
            Meldungen.Clear();

            // Holds only print messages here, because any password or email messages caused an
            // earlier return.
            return _results;

        }
        #endregion
    }
}
