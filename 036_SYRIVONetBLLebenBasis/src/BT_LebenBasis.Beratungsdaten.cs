namespace SYRIVO.Net.BL.LebenBasis
{
    using System;
    using System.Linq;
    using SYRIVO.Net.BL.Benutzerverwaltung;
    using SYRIVO.Net.BL.SteuerRechner;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Komposit;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Tarifierung;

    /// <summary>
    /// Methoden für die Nutzung von Zusätzlichen Produktdaten zum Status Kickback
    /// </summary>
    public partial class BT_LebenBasis : SYRIVO.Net.BL.Basis.BT_Basis
    {
        /// <summary>
        /// Prüft, ob für die Person eine KomfortBU als Zusatzversicherung im Produkt eingeschlossen ist
        /// </summary>
        /// <param name="_person">Die Person muss angegeben werden. Es kann immer nur eine Person übergeben werden</param>
        /// <param name="_produkt">Das Verkaufsprodukt wird überprüft (Es kann in den Produkten von anderen Personen sein)</param>
        /// <returns>Ob ein Produkt eingeschlossen ist</returns>
        public bool BuzCEingeschlossen(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person, SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _produkt)
        {
            // Only a rider counts, so the main insurance is excluded; IstHauptversicherung == null
            // is treated as a rider. The insured person is matched by PartnerID, so the product
            // may belong to another person's contract.
            var vorhascBU = _produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU && _ep.IstHauptversicherung != true && _ep.VersichertePerson.PartnerID.Equals(_person.PartnerID));
            return vorhascBU;
        }

        /// <summary>
        /// Prüft, ob für die Person eine EM-Zusatzversicherung im Produkt eingeschlossen ist
        /// </summary>
        /// <param name="_person">Die Person muss angegeben werden. Es kann immer nur eine Person übergeben werden</param>
        /// <param name="_produkt">Das Verkaufsprodukt wird überprüft (Es kann in den Produkten von anderen Personen sein)</param>
        /// <returns>Ob ein Produkt eingeschlossen ist</returns>
        public bool BazEingeschlossen(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person, SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _produkt)
        {
            // Same matching rule as BuzCEingeschlossen, but for the EM_EM variant of the
            // disability cover.
            var vorhasBAZ = _produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM && _ep.IstHauptversicherung != true && _ep.VersichertePerson.PartnerID.Equals(_person.PartnerID));
            return vorhasBAZ;
        }

        /// <summary>
        /// Ob der Anspruch auf einen Kickback besteht
        /// Trifft die nachfolgenden Kriterien zu, so besteht ein Anspruch auf einen Kickback, wenn alle Kriterien "true" sind
        /// </summary>
        /// <param name="_elProd"> Ein Elemetarprodukt</param>
        /// <returns> Ob auf einen Kickback Anspruch besteht </returns>
        public bool KickBackAnspruch(SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _elProd)
        {
            if (_elProd != null)
            {
                var isFondsgebunden = _elProd.IstFondsgebunden();
                var keinIBU = _elProd.IstIbu() == false;
                var keineSBR = _elProd.IstSofortbeginnendeRente() == false;
                var hatFondsPortfolio = false;
                var fondsPortfolio = _elProd.GetInvestmentanlagePortfolio();
                if (fondsPortfolio != null)
                {
                    // Only portfolios with deposit number 951 or 952 count toward the kickback;
                    // any other deposit, or no portfolio at all, leaves the claim false.
                    if (fondsPortfolio.Depotnummer == 951 || fondsPortfolio.Depotnummer == 952)
                    {
                        hatFondsPortfolio = true;
                    }
                }

                // All four criteria must hold together: fund-linked, not an IBU, not an immediate
                // annuity, and a matching portfolio. A single false criterion denies the kickback.
                return isFondsgebunden

                    && keinIBU
                    && keineSBR
                    && hatFondsPortfolio;
            }

            // A null elementary product never has a kickback claim.
            return false;
        }

        /// <summary>
        /// Gibt den Beginn der Abrufphase an
        /// </summary>
        /// <param name="_elProd"> Ein Elemetarprodukt</param>
        /// <returns> Der Beginn der Abrufphase </returns>
        public DateTime? BeginnAbrufphase(SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _elProd)
        {
            int? abrufphaseJahre = _elProd.GetAbrufphaseJahre();
            // Every input must be present; a missing payout phase, start, term or term years gives
            // null rather than a partial date. _elProd itself is not checked for null here.
            if (abrufphaseJahre != null && _elProd.Beginn_DateTime != null && _elProd.Dauer != null && _elProd.Dauer.LaufzeitJahre != null)
            {
                 // Start of the payout phase is the product start shifted forward by term minus
                 // payout years. Example: start 01.01.2020, term 30 years, payout phase 10 years
                 // gives 01.01.2040. If the payout phase is longer than the term, the offset is
                 // negative and the date falls before the start.
                 return      _elProd.Beginn_DateTime.Value.AddYears(_elProd.Dauer.LaufzeitJahre.Value - abrufphaseJahre.Value);
            }

            return null;
        }

        /// <summary>
        /// Gibt das Ende der Abrufphase an
        /// </summary>
        /// <param name="_elProd"> Ein Elemetarprodukt</param>
        /// <returns> Das Ende der Abrufphase </returns>
        public DateTime? EndeAbrufphase(SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _elProd)
        {
            // The payout phase ends at the product's expiry; without an expiry date there is no
            // end, and null is returned.
            if (_elProd.Ablauf_DateTime != null)
            {
                return _elProd.Ablauf_DateTime.Value;
            }
            return null;
        }

        /// <summary>
        /// Gibt an, ob der Tarif eine garantierte Rentensteigerung (garantierte Beitragssteigerung bei Untervsicherung) unterstützt
        /// </summary>
        /// <param name="_elProd"> Ein Elemetarprodukt</param>
        /// <returns> Ob garantierte Rentensteigerung unterstützt wird </returns>
        public bool TarifeGarRentensteigerung(SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _elProd)
        {
            if (_elProd != null)
            {
                // Only main insurances can support the guaranteed increase; riders and a null or
                // unset IstHauptversicherung always return false.
                if (_elProd.IstHauptversicherung == true)
                {
                    return DTarif(_elProd);
                }
            }

            return false;
        }

        /// <summary>
        /// Berechnet den Krankenzusatbeitrag aus dem übergebenen Tarif
        /// </summary>
        /// <param name="_krankenZusatzTarif">Tarif</param>
        /// <returns>Krankenzusatbeitrag</returns>
        public decimal? KrankenZusatzBeitrag(string _krankenZusatzTarif)
        {
            // Without health insurance the search is skipped and null is returned; null means no
            // premium was found, which is not the same as a premium of zero.
            if (this.TAA.HatKrankenVersicherung())
            {
                // Versicherungen heraussuchen.
                foreach (BT_KrankenProdukt krankenProdukt in this.TAA.Verkaufsprodukt.Last().Produkt.OfType<BT_KrankenProdukt>().Where(_prod => _prod.Sparte == BT_ST_Sparte.Krankenversicherung_020))
                {
                    BT_EnumBeitragBasis beitragBasis = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;

                    foreach (SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif zusatz in krankenProdukt.Elementarprodukt)
                    {
                        // TarifID is matched by substring, so the first tariff whose ID contains
                        // the given text wins, even if more than one matches. The premium must
                        // exist on the total-premium basis before it is read.
                        if (zusatz.TarifID.Contains(_krankenZusatzTarif) && zusatz.Beitrag.Any() && zusatz.GetBeitrag(beitragBasis).Any())
                        {
                            // The premium for the desired payment frequency takes precedence; only
                            // when none is set is the first total premium returned regardless of
                            // frequency.
                            if (zusatz.GewuenschteZahlungsweise != null)
                            {
                                return zusatz.GetBeitrag(zusatz.GewuenschteZahlungsweise, beitragBasis).FirstOrDefault();
                            }

                            return zusatz.GetBeitrag(beitragBasis).FirstOrDefault();
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Holt sich aus den ZGVD, falls Sie nicht in den ZGVD enthalten ist, wird Sie Hinzugefügt
        /// </summary>
        public SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Beratung Beratungsdaten
        {
            get
            {
                // Falls Beratung noch nicht vorhanden, hinzufügen
                if (this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().Any() == false)
                {
                    this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());
                }

                // If several advice records exist, the first one is always used.
                return this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
            }
        }

        /// <summary>
        /// Gibt die erste Empfehlung zurück, falls nicht vorhanden, erstellt Sie diese
        /// </summary>
        public BT_Empfehlung ErsteEmpfehlung
        {
            get
            {
                // Beratungsdaten always returns a record after adding one, so this branch is
                // normally taken.
                if (this.Beratungsdaten != null)
                {
                    // Reading ErsteEmpfehlung also creates an empty recommendation when the list
                    // is empty; two side effects can therefore come from one read.
                    if (this.Beratungsdaten.Empfehlung.Count < 1)
                    {
                        // Falls erste Empfehlung noch nicht vorhanden. hinzufügen.
                        this.Beratungsdaten.Empfehlung.Add(new BT_Empfehlung());
                    }

                    return this.Beratungsdaten.Empfehlung.FirstOrDefault();
                }

                return null;
            }
        }

        /// <summary>
        /// Beratungsgrund Pro des übergebenen PRO Typs. Falls Sie noch nicht existiert wird diese neu erzeugt.
        /// </summary>
        /// <param name="_grundPro"> Gewünschter Typ </param>
        /// <returns> Grund Pro </returns>
        public BT_Grund GetGrundProAusEmpfehlung(BT_ST_GrundPro _grundPro)
        {
            // This relies on ErsteEmpfehlung creating the recommendation when needed; per the
            // documentation, the reason itself is also created if missing.
            return this.ErsteEmpfehlung.GetGrundProAusEmpfehlung(_grundPro);
        }

        /// <summary>
        /// Beratungsgrund CONTRA des übergebenen CONTRA Typs. Falls Sie noch nicht existiert wird diese neu erzeugt.
        /// </summary>
        /// <param name="_grundContra"> Gewünschter Typ </param>
        /// <returns> Grund Contra </returns>
        public BT_Grund GetGrundContraAusEmpfehlung(BT_ST_GrundContra _grundContra)
        {
            return this.ErsteEmpfehlung.GetGrundContraAusEmpfehlung(_grundContra);
        }

        /// <summary>
        /// Gibt die Hoehe des vorhandenen Sterbegeldes zurück, falls vorhanden, sonst NULL
        /// </summary>
        /// <returns> Wert des vorhanden Sterbegeldes </returns>
        public decimal? GetHoeheVorhandenesSterbegeld()
        {
            // Without analysis data for the insured person, no existing funeral benefit can be
            // determined, and null is returned.
            var analysepartnerDaten = this.VersichertePerson.GetAnalysePartnerDaten();

            if (analysepartnerDaten == null)
            {
                return null;
            }

            // A funeral benefit is taken to be the first existing risk provision paid as a single
            // lump sum; further matches are ignored.
            BT_VorhandenerVersorgungsbaustein sterbegeldVorhanden = analysepartnerDaten.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>()
                .FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.Risiko_Versorgung && x.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6);

            if (sterbegeldVorhanden == null)
            {
                return null;
            }

            return sterbegeldVorhanden.Wert;
        }

        /// <summary>
        /// Returns 0 when no child accident cover with a total premium is found, so a missing cover
        /// cannot be told apart from a free one.
        /// </summary>
        public decimal KinderUnfallZusatzBeitrag
        {
            get
            {
                // Only the last sales product is searched. Last() throws if there are no sales
                // products at all.
                foreach (BT_SUHVersicherung suh in this.TAA.Verkaufsprodukt.Last().Produkt.OfType<BT_SUHVersicherung>().Where(_prod => _prod.Sparte == BT_ST_Sparte.SUH))
                {
                    foreach (BT_Deckung deckung in suh.Elementarprodukt)
                    {
                        // The cover is found by a substring of its name, not by its type; a
                        // renamed cover would no longer be found.
                        if (deckung.Bezeichnung.Contains("KinderUnfall") && deckung.Beitrag.Any() && deckung.GetBeitrag(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).Any())
                        {
                            return deckung.GetBeitrag(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();
                        }
                    }
                }

                return 0.0M;
            }
        }

        /// <summary>
        /// The child invalidity benefit is read from the progression value of the first child
        /// invalidity cover that has one. When nothing is found the result is 0, not null, even
        /// though the type is nullable.
        /// </summary>
        public decimal? Invaliditaetsleistung
        {
            get
            {
                foreach (BT_SUHVersicherung suh in this.TAA.Verkaufsprodukt.Last().Produkt.OfType<BT_SUHVersicherung>().Where(prod => prod.Sparte == BT_ST_Sparte.SUH))
                {
                    foreach (BT_Deckung deckung in suh.Elementarprodukt)
                    {
                        if (deckung.ArtID == BT_EnumDeckungBasis.UnfallKinderInvaliditaet_0309 && deckung.VersicherungssummeOderLeistung.Any())
                        {
                            // Covers whose progression value is null are skipped, and the search
                            // moves on to the next cover.
                            if (deckung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.Progression).Wert != null)
                            {
                                return deckung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.Progression).Wert;
                            }
                        }
                    }
                }

                return 0.0M;
            }
        }

        /// <summary>
        /// Same search as Invaliditaetsleistung, but reads the personal injury cover sum; the
        /// result is 0 when nothing is found.
        /// </summary>
        public decimal? Grundsumme
        {
            get
            {
                foreach (BT_SUHVersicherung suh in this.TAA.Verkaufsprodukt.Last().Produkt.OfType<BT_SUHVersicherung>().Where(prod => prod.Sparte == BT_ST_Sparte.SUH))
                {
                    foreach (BT_Deckung deckung in suh.Elementarprodukt)
                    {
                        if (deckung.ArtID == BT_EnumDeckungBasis.UnfallKinderInvaliditaet_0309 && deckung.VersicherungssummeOderLeistung.Any())
                        {
                            if (deckung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden).Wert != null)
                            {
                                return deckung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden).Wert;
                            }
                        }
                    }
                }

                return 0.0M;
            }
        }

        /// <summary>
        /// Same search again, reading the maximum compensation sum; the result is 0 when nothing is
        /// found.
        /// </summary>
        public decimal? Hoechstsumme
        {
            get
            {
                foreach (BT_SUHVersicherung suh in this.TAA.Verkaufsprodukt.Last().Produkt.OfType<BT_SUHVersicherung>().Where(prod => prod.Sparte == BT_ST_Sparte.SUH))
                {
                    foreach (BT_Deckung deckung in suh.Elementarprodukt)
                    {
                        if (deckung.ArtID == BT_EnumDeckungBasis.UnfallKinderInvaliditaet_0309 && deckung.VersicherungssummeOderLeistung.Any())
                        {
                            if (deckung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.Hoechstentschaedigungssumme).Wert != null)
                            {
                                return deckung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.Hoechstentschaedigungssumme).Wert;
                            }
                        }
                    }
                }

                return 0.0M;
            }
        }
        /// <summary>
        /// Searches the accident hospital daily allowance cover rather than child invalidity; the
        /// result is 0 when nothing is found.
        /// </summary>
        public decimal? KrankenhausTageGeld
        {
            get
            {
                foreach (BT_SUHVersicherung suh in this.TAA.Verkaufsprodukt.Last().Produkt.OfType<BT_SUHVersicherung>().Where(prod => prod.Sparte == BT_ST_Sparte.SUH))
                {
                    foreach (BT_Deckung deckung in suh.Elementarprodukt)
                    {
                        if (deckung.ArtID == BT_EnumDeckungBasis.UnfallKrankenhaustagegeld_0303 && deckung.VersicherungssummeOderLeistung.Any())
                        {
                            if (deckung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.Krankenhaustagegeld).Wert != null)
                            {
                                return deckung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.Krankenhaustagegeld).Wert;
                            }
                        }
                    }
                }

                return 0.0M;
            }
        }

    }
}
