/*
 * Builds the entry fields for tariff-optimisation settings on a pension commitment and reads their
 * current values from a BT_TarifOptimierung. GetWertEfiTarifoptimierungEinstellung is the single
 * getter: it maps each field key to a value from the settings object, its Ueberschuss part or its
 * Bu part. Each GetEfisVoreinstellungen* method creates its fields, usually under a bold heading,
 * and registers that getter and SetWertEfiTarifoptimierungEinstellung for the live settings object
 * top. When IstProduktBl is true, each field's default comes from VoreinstellungsBl calling the
 * same getter on topVoreinstellungen, so field keys must match the switch cases here. The fund
 * method also changes the main insurance's FondsPortfolio before it builds the fund fields, so
 * those steps must stay in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Rechner
    {
    public partial class BT_PensionszusageRechner : BT_PensionszusageBasisOF
        {
        #region Globals


        /// <summary>
        /// Getter passed to every AddTo call; it returns null when bipro is not a
        /// BT_TarifOptimierung, for keys not handled in the switch, and whenever the part a case
        /// needs (Ueberschuss, Bu, Garantiefond) is missing.
        /// </summary>
        private Object GetWertEfiTarifoptimierungEinstellung(BT_ErfassungsfeldInfo efi, Object bipro)
            {
            BT_TarifOptimierung top = bipro as BT_TarifOptimierung;
            if (top == null)
                {
                return null;
                }

            // Read once for the switch; several cases null-check this local, while
            // Ablaufmanagement, Portfolioart and FondsAnlageIn read top.Ueberschuss again
            // directly.
            BT_TopUeberschuss überschuss = top.Ueberschuss;
            switch (efi.Schluessel)
                {
                case "UeberschuesseJaNein":
                    if (überschuss == null)
                        {
                        return null;
                        }

                    return überschuss.UeberschussErlaubt;

                case "Ueberschussverwendung":
                    // The Create helpers take top or überschuss as they stand, so
                    // Ueberschussverwendung, Index and Indexbeteiligung rely on them to cope with
                    // a missing part and return null.
                    var ubinfo = BT_UeberschussInfo.Create(top);
                    if (ubinfo == null)
                        {
                        return null;
                        }

                    return ubinfo.Schluessel;

                case "TopTodesfallleistung":
                    // Maps the nullable flag to a selection key: true gives "AlleJahre", false
                    // gives "EinJahr", and an unset flag gives null.
                    if (top.TodAlleJahre == true)
                        return ("AlleJahre");
                    if (top.TodAlleJahre == false)
                        return ("EinJahr");
                    return null;

                case "KonzeptWertsteigerung":
                    if (überschuss == null)
                        {
                        return null;
                        }

                    // The growth-rate cases return the rate cut to a whole number: 3.75 becomes 3,
                    // and -0.5 becomes 0, because the cast truncates toward zero. An unset rate is
                    // returned as null, and a rate outside the int range would throw
                    // OverflowException.
                    decimal? wert = überschuss.KonzeptHochrechnungszins;
                    if (!wert.HasValue)
                        {
                        return wert;
                        }

                    return (int)wert.Value;

                case "Index":
                    var ii = BT_IndexInfo.Create(überschuss);
                    if (ii == null)
                        {
                        return null;
                        }

                    return ii.Schluessel;

                case "Indexbeteiligung":
                    var ixb = BT_IndexbeteiligungInfo.Create(überschuss);
                    if (ixb == null)
                        {
                        return null;
                        }

                    return ixb.Schluessel;

                case "DaxWertsteigerung":
                    if (überschuss == null)
                        {
                        return null;
                        }

                    wert = überschuss.DaxHochrechnungszins;
                    if (!wert.HasValue)
                        {
                        return wert;
                        }

                    return (int)wert.Value;

                case "Invest":
                    if (überschuss == null)
                        {
                        return null;
                        }

                    return überschuss.InvestBonusErlaubt;

                case "InvestWertsteigerung":
                    if (überschuss == null)
                        {
                        return null;
                        }

                    wert = überschuss.InvestBonusHochrechnungszins;
                    if (!wert.HasValue)
                        {
                        return wert;
                        }

                    return (int)wert.Value;

                case "BeitragsgarantieStufe":
                    if (überschuss == null)
                        {
                        return null;
                        }

                    return überschuss.Beitragsgarantiestufe;

                case "Wertsicherung":
                    // Both Ueberschuss and its Garantiefond are needed before the peak-level
                    // protection flag can be read.
                    if (überschuss == null || überschuss.Garantiefond == null)
                        {
                        return null;
                        }

                    return überschuss.Garantiefond.Hoechststandsicherung;

                case "FondsWertsteigerung":
                    if (überschuss == null)
                        {
                        return null;
                        }

                    wert = überschuss.FondsHochrechnungszins;
                    if (!wert.HasValue)
                        {
                        return wert;
                        }

                    return (int)wert.Value;

                case "TopGarantiefonds":
                    // Passes the whole settings object through without a null check here, so the
                    // helper decides what a missing part yields.
                    return BT_GarantiefondsInfo.GetGarantieFonds(top);

                case "WertsicherungInvestGarant":
                    var wsInfo = BT_WertsicherungInfo.Create(top, true);
                    if (wsInfo == null)
                        {
                        return null;
                        }

                    return wsInfo.Schluessel;

                case "Ablaufmanagement":
                    if (top.Ueberschuss == null || top.Ueberschuss.Ablaufmanagement == null)
                        {
                        return null;
                        }

                    // Maps the nullable flag to a key: false gives NichtVereinbart, true gives
                    // LifeCycleModell, and unset was already answered with null.
                    if (top.Ueberschuss.Ablaufmanagement == false)
                        {
                        return BT_AblaufmanagementInfo.NichtVereinbart.Schluessel;
                        }

                    return BT_AblaufmanagementInfo.LifeCycleModell.Schluessel;

                case "TopEinstellungKarenzzeit":
                    if (top.Bu == null || top.Bu.Wartezeit == null)
                        {
                        return null;
                        }

                    return (top.Bu.Wartezeit.LaufzeitJahre);

                case "BuBedingungen":
                    return BT_BUBedingungen.GetKey(top);

                case "MaxEndalterBuJaNein":
                    if (top.Bu == null)
                        {
                        return null;
                        }

                    return top.Bu.MaxEndalter;

                case "MaxEndalterBu":
                    if (top.Bu == null)
                        {
                        return null;
                        }

                    return top.Bu.Endalter;

                case "BeitragsbefreiungJaNein":
                    if (top.Bu == null)
                        {
                        return null;
                        }

                    return top.Bu.Beitragsbefreiung;

                case "Portfolioart":
                    // Investmentanlage wins over ProfiAuswahlDepot. If Investmentanlage is set but
                    // Create returns null, the result is null, because the else-if for the depot
                    // is then skipped.
                    if (top.Ueberschuss != null && top.Ueberschuss.Investmentanlage != null)
                        {
                        var portInfo = BT_PortfolioartInfo.Create(top);
                        if (portInfo != null)
                            {
                            return portInfo.Schluessel;
                            }
                        }
                    else if (top.Ueberschuss != null && top.Ueberschuss.ProfiAuswahlDepot != null)
                        return BT_PortfolioartInfo.ProfiAuswahlDepot.Schluessel;

                    return null;

                case "FondsAnlageIn":
                    if (top.Ueberschuss != null && top.Ueberschuss.Investmentanlage != null)
                        {
                        return top.Ueberschuss.Investmentanlage.Depotnummer;
                        }

                    return null;

                case "TopVerrentungTeildynamischeBonusrente":
                    return top.VerrentungTeildynamischeBonusrente;
                }

            // Reached only for keys that no case handles.
            return null;
            }

        #endregion

        #region Lokale Tarifierungslogik für -optimierung
        /// <summary>
        /// Builds a throwaway product with a BAV part and one BT_Rente flagged as main insurance
        /// that carries the MitRentengarantiezeit_23 attribute.
        /// </summary>
        BT_Produkt ErstelleTmpProdukt()
            {
            var tmpProdukt = new BT_Produkt()
            {
                BAV = new BT_BAV()
            };
            // The pension is added to Elementarprodukt before the attribute is set on it, so the
            // attribute is added to that same element.
            BT_Elementarprodukt ep = new BT_Rente() { IstHauptversicherung = true };
            tmpProdukt.Elementarprodukt.Add(ep);
            ep.Produktattribut.Add(BT_ST_Produktattribut.MitRentengarantiezeit_23);

            return tmpProdukt;
            }

        #endregion

        #region Effektive Efis fuer Tarifoptimierungsungseinstellungen

        /// <summary>
        /// Adds the surplus switch and the surplus-usage field, taking their defaults from the
        /// presets when IstProduktBl is true.
        /// </summary>
        void GetEfisVoreinstellungenUeberschuesse(BT_ErfassungsfeldInfo gruppe, BT_TarifOptimierung top, BT_TarifOptimierung topVoreinstellungen)
            {
            var efi = BT_BavEFIs.UeberschussJaNein();
            // The cast relies on the getter returning a bool? or null for this key.
            if (IstProduktBl)
                efi.StandardWert = (bool?)VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung(efi, topVoreinstellungen);

            efi.AddTo(gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);

            var efi2 = BT_BavEFIs.Ueberschussverwendung();
            if (IstProduktBl)
                efi2.StandardWert = (String)VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung(efi2, topVoreinstellungen);
            // Null here means either that IstProduktBl is false or that the presets gave no usage
            // key. A controlling managing director as insured person gets the partly dynamic bonus
            // pension, and everyone else, including a missing person, gets the dynamic bonus
            // pension.
            if (efi2.StandardWert == null)
                {
                var personVers = VersichertePerson;
                if(personVers != null && personVers.IstBeherrschenderGgf())
                    {
                    efi2.StandardWert = BT_UeberschussInfo.TeildynamischeBonsusrente.Schluessel;
                    }
                else
                    {
                    efi2.StandardWert = BT_UeberschussInfo.DynamischeBonusrente.Schluessel;
                    }
                }
            efi2.AddTo(gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);
            }

        void GetEfisVoreinstellungenTodesfallleistung(BT_ErfassungsfeldInfo gruppe, BT_TarifOptimierung top, BT_TarifOptimierung topVoreinstellungen)
            {
            BT_ErfassungsfeldFabrik.InfoUeberschriftFett("TopTodesfallleistungUeberschrift", "Todesfallleistung")
                                   .AddTo(gruppe);
            var efiTodesfallleistung = BT_BavEFIs.TodesfallleistungAlleJahre();
            // The getter returns "AlleJahre", "EinJahr" or null for this key, so the string cast
            // holds.
            if (IstProduktBl)
                efiTodesfallleistung.StandardWert = (String)VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung(efiTodesfallleistung, topVoreinstellungen);
            efiTodesfallleistung.AddTo(gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);
            }

        void GetEfisVoreinstellungenKonzepttarife(BT_ErfassungsfeldInfo gruppe, BT_TarifOptimierung top, BT_TarifOptimierung topVoreinstellungen)
            {
            BT_ErfassungsfeldFabrik.InfoUeberschriftFett("KonzeptWertsteigerungUeberschrift", "Konzept-Tarife")
                                   .AddTo(gruppe);
            var efi = BT_BavEFIs.WertsteigerungKonzepttarif();
            // With IstProduktBl true the default comes from the presets; otherwise the field is
            // made optional and keeps the default set by BT_BavEFIs.
            if (IstProduktBl)
                efi.StandardWert = (int?)VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung(efi, topVoreinstellungen);
            else
                efi.PflichtFeld = false;
            efi.AddTo(gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);
            }

        void GetEfisVoreinstellungenDaxRente(BT_ErfassungsfeldInfo gruppe, BT_TarifOptimierung top, BT_TarifOptimierung topVoreinstellungen)
            {
            BT_ErfassungsfeldFabrik.InfoUeberschriftFett("IndexUeberschrift", "DAX®-Renten-Tarife")
                                   .AddTo(gruppe);

            // Built inline, with its choices taken from BT_IndexInfo.Liste(); the key "Index"
            // matches the getter case.
            var efi = new BT_ErfassungsfeldInfo<String>()
            {
                AnzeigeText = "Index",
                Schluessel = "Index",
                AuswahlListe = BT_IndexInfo.Liste().ToList(),
                PflichtFeld = false
            };
            if (IstProduktBl)
                efi.StandardWert = VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung(efi, topVoreinstellungen) as String;
            else
                efi.StandardWert = efi.AuswahlListe.First().Schluessel;
            efi.AddTo(gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);

            // Taken from BT_LebenEfiFactory and then changed here: shown as "Indexpartizipation"
            // and with UpdateNoetig switched off.
            var efiIndexbeteiligung = BT_LebenEfiFactory.IndexbeteiligungEfi;
            efiIndexbeteiligung.AnzeigeText = "Indexpartizipation";
            efiIndexbeteiligung.UpdateNoetig = false;
            if (IstProduktBl)
                efiIndexbeteiligung.StandardWert = VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung(efiIndexbeteiligung, topVoreinstellungen) as decimal?;
            else
                efiIndexbeteiligung.StandardWert = efiIndexbeteiligung.AuswahlListe.First().Schluessel;
            efiIndexbeteiligung.AddTo(gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);

            var efi2 = BT_BavEFIs.WertsteigerungIndexRente();
            if (IstProduktBl)
                efi2.StandardWert = (int?)VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung(efi2, topVoreinstellungen);
            else
                efi2.PflichtFeld = false;
            efi2.AddTo(gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);
            }

        void GetEfisVoreinstellungenInvestBonus(BT_ErfassungsfeldInfo gruppe, BT_TarifOptimierung top, BT_TarifOptimierung topVoreinstellungen)
            {
            BT_ErfassungsfeldFabrik.InfoUeberschriftFett("InvestUeberschrift", "Invest-Bonus")
                                   .AddTo(gruppe);
            var efi = BT_BavEFIs.InvestJaNein();
            if (IstProduktBl)
                efi.StandardWert = (bool?)VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung(efi, topVoreinstellungen);
            else
                efi.PflichtFeld = false;
            efi.AddTo(gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);

            var efi2 = BT_BavEFIs.WertsteigerungInvest();
            if (IstProduktBl)
                efi2.StandardWert = (int?)VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung(efi2, topVoreinstellungen);
            else
                efi2.PflichtFeld = false;
            // The growth field starts hidden, without its setter being called, unless the invest
            // switch's value is true at the time this group is built.
            if (efi.Wert != true)
                {
                efi2.AddUnsichtbarUndKeinSetter();
                }

            efi2.AddTo(gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);

            // Rule pair that keeps that visibility current: the switch equal to false hides the
            // growth field and stops its setter being called.
            var efiInvestJaNein = new BT_EfiBedingung(efi.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, false);
            // The number 6 is passed to BT_Anweisung as it stands.
            var sichtbarMachenEfi = new BT_Anweisung(efi2.Schluessel, BT_Zugriff.Wert, BT_Methode.AddUnsichtbarKeinSetter, 6);
            gruppe.AddBedingung(new BT_BedingungGenerator(efiInvestJaNein, sichtbarMachenEfi, null));
            // The opposite rule: the switch equal to true shows the growth field again and lets
            // its setter be called.
            gruppe.AddBedingung(BT_BedingungFabrik.DelUnsichtbarSetterNichtAufrufen(efi.Schluessel, BT_Vergleich.Gleich, true, efi2.Schluessel));
            }

        void GetEfisVoreinstellungenFondstarife(BT_ErfassungsfeldInfo gruppe, BT_TarifOptimierung top, BT_TarifOptimierung topVoreinstellungen, BT_Produkt produkt, Boolean pruefen)
            {
            // Helper that builds the fund fields; it is flagged as the presets variant exactly
            // when this instance is not the product BL.
            BT_LebenOF lebenOf = new BT_LebenOF(Daten) { IstVoreinstellungBl = !IstProduktBl };

            var hv = produkt.GetHauptVersicherung();

            BT_ErfassungsfeldFabrik.InfoUeberschriftFett("FondsWertsteigerungUeberschrift", "Fonds-Tarife")
                                   .AddTo(gruppe);
            BT_FondsInfo fondsInfo = null;
            // Fund data is loaded only when a main insurance exists and allows investment, so
            // fondsInfo may stay null for the calls below.
            if (hv != null && hv.IstInvestmentAnlageErlaubt())
                {
                fondsInfo = new BT_FondsInfo(produkt, AktuellerBenutzer);
                }
            var efiPortfolioArt = lebenOf.GetPortfolioartEfi(produkt, fondsInfo, false, null);

            // Without presets the portfolio type defaults to single funds.
            if (IstProduktBl)
                efiPortfolioArt.StandardWert = (String)VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung(efiPortfolioArt, topVoreinstellungen);
            else
                efiPortfolioArt.StandardWert = BT_PortfolioartInfo.Einzelfonds.Schluessel;
            efiPortfolioArt.AddTo(gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);

            // Brings the main insurance's fund portfolio in line with the settings before the fund
            // fields are built, so those fields see the current depot. This is skipped when hv
            // or top.Ueberschuss is null.
            if (hv != null && top.Ueberschuss != null)
                {
                if (top.Ueberschuss.ProfiAuswahlDepot != null)
                    {
                    // FondsPortfolio.Add is called with no check for an entry already in the list.
                    hv.FondsPortfolio.Add(top.Ueberschuss.ProfiAuswahlDepot);
                    }
                else
                    {
                    // With no professional selection depot in the settings, every entry of that
                    // portfolio type is dropped.
                    hv.FondsPortfolio.RemoveAll(x => x.Portfolioart == BT_PortfolioartInfo.ProfiAuswahlDepot.Portfolioart);
                    }

                if (top.Ueberschuss.Investmentanlage != null)
                    {
                    hv.FondsPortfolio.Add(top.Ueberschuss.Investmentanlage);
                    }
                else
                    {
                    // With no investment in the settings, every entry that is not a professional
                    // selection depot is dropped; together with the step above, only parts present
                    // in the settings are kept.
                    hv.FondsPortfolio.RemoveAll(x => x.Portfolioart != BT_PortfolioartInfo.ProfiAuswahlDepot.Portfolioart);
                    }
                }

            // May return null, in which case no investment field is added.
            var efi = lebenOf.GetInvestmentanlageEfi(produkt, fondsInfo, null, false);
            if (efi != null)
                {
                efi.AddTo(gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);
                }

            // Name / Art der Investmentanlage und der FondsPortfolio im Vergleichsprodukt
            List<BT_ErfassungsfeldInfo> kindInfosVergleichsprodukt = new List<BT_ErfassungsfeldInfo>();

            // Only in the product BL: the fund filter fields of the presets product are built so
            // they can be passed in as comparison fields. Otherwise an empty list is passed.
            if (IstProduktBl)
                {
                var eFunds = new BT_ErfassungsfeldInfo();
                var vergleichsproukt = VoreinstellungsBl.LebenProdukt;
                var hvVergleichsprodukt = vergleichsproukt.GetHauptVersicherung();
                // Clears the presets product's main insurance portfolio so only the chosen preset
                // part is in it; that main insurance and topVoreinstellungen.Ueberschuss must not
                // be null here.
                hvVergleichsprodukt.FondsPortfolio.Clear();
                // When the live settings have an investment, the presets' investment is used;
                // otherwise, including when top.Ueberschuss is null, the presets' professional
                // selection depot is used.
                var fondsPortfolio = top.Ueberschuss != null && top.Ueberschuss.Investmentanlage != null ? topVoreinstellungen.Ueberschuss.Investmentanlage : topVoreinstellungen.Ueberschuss.ProfiAuswahlDepot;
                if (fondsPortfolio != null)
                    {
                    hvVergleichsprodukt.FondsPortfolio.Add(fondsPortfolio);
                    }

                // eFunds only collects the generated fields; its KindInfos then become the
                // comparison list.
                VoreinstellungsBl.BLLebenOF.FuegeEinzelfondsdepotFilterOderPadFilterHinzu(vergleichsproukt, null, false, eFunds, fondsInfo);
                kindInfosVergleichsprodukt = eFunds.KindInfos;
                }
            // Adds the single-fund depot or fund filter fields for the live product to the group,
            // with the presets' fields as comparison.
            lebenOf.FuegeEinzelfondsdepotFilterOderPadFilterHinzu(produkt, kindInfosVergleichsprodukt, false, gruppe, fondsInfo);

            // The fund growth rate comes last, after all portfolio fields, and follows the same
            // default and optional rule as the other growth fields.
            var efi2 = BT_BavEFIs.WertsteigerungFonds();
            if (IstProduktBl)
                efi2.StandardWert = (int?)VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung(efi2, topVoreinstellungen);
            else
                efi2.PflichtFeld = false;
            efi2.AddTo(gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);
            }

        #endregion
        }
    }
