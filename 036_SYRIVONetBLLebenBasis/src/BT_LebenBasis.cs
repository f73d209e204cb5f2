using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using System.Text.RegularExpressions;
using SYRIVO.Net.BL.BerufsgruppenScoring;

namespace SYRIVO.Net.BL.LebenBasis
    {
    public partial class BT_LebenBasis : BT_Basis
        {
        #region Membervariablen

        private BT_Ueberschuesse m_ueberschuesse;
        private BT_Ueberschuesse m_ueberschuesseZuzahlung;
        private Dictionary<BT_ZVSInfo.BT_Zusatzversicherungen, BT_UeberschuesseNeuZVS> m_ueberschuesseZVS;
        private BT_TarifBegrenzungen m_tarifBegrenzungen;

        private Boolean aufrufAusBestandsaktion;

        private Boolean aufrufAusSerienangebot;

        private Boolean aufrufAusBestandsaktionOhneRechnung;
        #endregion

        #region Eigenschaften

        private static BT_TarifKennzeichen m_tarifKennzeichen;

        #endregion Eigenschaften

        #region Versicherter

        /// <summary>
        /// Ermittelt die monatliche Rente aus den Werten von TALDAZA Produkten des gegebenen Versicherungsnehmer
        /// </summary>
        /// <returns>monatliche Rente</returns>
        protected decimal GetMtlAltersrenteTaldaza(BT_Produkt produkt)
            {
            decimal mtlAltersrenteTaldaza = 0m;

            BT_Auslagerung auslagerung = produkt.GetAuslagerung();
            if (auslagerung == null)
                return mtlAltersrenteTaldaza;

            BT_ST_Berufsstatus? stBerufsstatus = VersichertePerson.GetBerufsstatus();

            // Only majority shareholders and sole traders, farmers or board members receive an Taldaza
            // old-age pension. All other occupational statuses give 0.
            if (stBerufsstatus == BT_ST_Berufsstatus.Selbstaendig_gewerblich_Mehrheitsgesellschafter ||
                stBerufsstatus == BT_ST_Berufsstatus.Selbstaendig_freiberuflich_Mehrheitsgesellschafter ||
                stBerufsstatus == BT_ST_Berufsstatus.Selbstaendig_Einzelunternehmer_Landwirt_Organmitglied)
                ////Bestimmung Berufsstatus falls Mehrheitsgesellschaft für Rent-/Kapitalisierung
                mtlAltersrenteTaldaza = GetMtlRenteTaldaza(produkt);

            return mtlAltersrenteTaldaza;
            }

        protected decimal GetMtlRenteTaldaza(BT_Produkt produkt)
            {
            decimal mtlRenteTaldaza = 0m;

            BT_Auslagerung auslagerung = produkt.GetAuslagerung();
            if (auslagerung == null)
                return mtlRenteTaldaza;

            // Only financing concept 10 and the industry-wide pension fund legacy stock give a
            // value. Every other Taldaza financing gives 0.
            if (auslagerung.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Finanzierungskonzept_10_Entgeltumwandlung_oder_Versorgerumlage)
                {
                string monatlicheRente = "";
                // With the classic guarantee strategy, only the guaranteed pension counts.
                // Otherwise the total pension without BWR is used for the current scenario. A
                // string that does not parse counts as 0.
                if (auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Garantie_Klassik)
                    monatlicheRente = GarantierteRenteMtl(produkt, 0);
                else
                    monatlicheRente = GesamteRenteMtlOhneBwr(produkt, 0, GetSzenario());

                if (!Decimal.TryParse(monatlicheRente, out mtlRenteTaldaza))
                    mtlRenteTaldaza = 0m;
                }
            else if (auslagerung.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Altbestand_Brancheneinheitliche_Pensionskasse)
                {
                //bei besonderem Altbestand den Personenparameter einlesen
                BT_AltersVersorgung altersVersorgung = auslagerung.PastService.GetVersorgung<BT_AltersVersorgung>(false);
                if (altersVersorgung != null)
                    mtlRenteTaldaza = altersVersorgung.Betrag ?? 0;
                }

            return mtlRenteTaldaza;
            }

        protected decimal GetMtlBuRenteTaldaza(BT_Produkt produkt)
            {
            decimal mtlBuRenteTaldaza = 0m;

            BT_Auslagerung auslagerung = produkt.GetAuslagerung();
            BT_Person person = VersichertePerson;
            if (auslagerung == null)
                return mtlBuRenteTaldaza;

            Boolean finKonzept10BUStatus = (auslagerung.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Finanzierungskonzept_10_Entgeltumwandlung_oder_Versorgerumlage);
            Boolean altersVersorgungBUStatus = (auslagerung.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Altbestand_Brancheneinheitliche_Pensionskasse);

            //bestimmung Berufstatus für monatliche BU-Rente
            if (finKonzept10BUStatus && person.GetBerufsstatus() == BT_ST_Berufsstatus.Berufsunfaehig_Minderheitsgesellschafter)
                {
                mtlBuRenteTaldaza = GetMtlRenteTaldaza(produkt);
                }
            else
                {
                BT_Zusage zusageBU = produkt.BAV.Zusage;
                if (zusageBU != null)
                    {
                    BT_InvalidenVersorgung invZusageBU = zusageBU.GetVersorgung<BT_InvalidenVersorgung>(false);
                    BT_InvalidenVersorgung invVorausbezahlt = auslagerung.PastService.GetVersorgung<BT_InvalidenVersorgung>(false);

                    // The disability pension is taken from the Taldaza stock only if the commitment
                    // contains a disability benefit and a past-service disability transfer is
                    // confirmed. In every other case it stays 0. The past-service entry is not
                    // checked for null before its amount is read.
                    if (invZusageBU != null && auslagerung.HatUebertragungPsInvalidenTaldaza())
                        {
                        //Über NVT wird Übertragung der laufenden Betriebsrente (Invaliden) aus dem Altbestand (TALDAZA)bestätigt 
                        if (altersVersorgungBUStatus)
                            {
                            mtlBuRenteTaldaza = invVorausbezahlt.Betrag ?? 0m;
                            }
                        else if (finKonzept10BUStatus)
                            {
                            mtlBuRenteTaldaza = GarantierteBURenteMtl(produkt) ?? 0m;
                            }
                        }
                    }
                }

            return mtlBuRenteTaldaza;
            }

        protected decimal GetMtlHinterbliebenenrenteTaldaza(BT_Produkt produkt)
            {
            decimal mtlHinterbliebenenrenteTaldaza = 0m;

            BT_Auslagerung auslagerung = produkt.GetAuslagerung();
            BT_Person person = VersichertePerson;
            if (auslagerung == null)
                return mtlHinterbliebenenrenteTaldaza;

            Boolean finanzierungKonzept10Status = (auslagerung.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Finanzierungskonzept_10_Entgeltumwandlung_oder_Versorgerumlage);
            Boolean altersVersorgungStatus = (auslagerung.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Altbestand_Brancheneinheitliche_Pensionskasse);

            //bestimmung Berufstatus für monatliche Hinterbliebenenrente
            if (finanzierungKonzept10Status && person.GetBerufsstatus() == BT_ST_Berufsstatus.Hinterbliebenenversorgung_aus_Berufsunfaehigkeit)
                {
                mtlHinterbliebenenrenteTaldaza = GetMtlRenteTaldaza(produkt);
                }
            else
                {
                BT_Zusage zusageHir = produkt.BAV.Zusage;
                if (zusageHir != null)
                    {
                    BT_WitwenVersorgung witZusageHir = zusageHir.GetVersorgung<BT_WitwenVersorgung>(false);
                    BT_WitwenVersorgung witVorausbezahlt = auslagerung.PastService.GetVersorgung<BT_WitwenVersorgung>(false);

                    // For a series offer, the survivors' pension is computed even without a
                    // confirmed transfer. Unlike the disability case, a survivors' benefit in the
                    // commitment is not required.
                    if (auslagerung.HatUebertragungPsWitwenTaldaza() || IstSerienangebotBAV)
                        {
                        //Über NVT wird Übertragung der laufenden Betriebsrente (Hinterbliebenen) aus dem Altbestand (TALDAZA)bestätigt 
                        if (altersVersorgungStatus)
                            {
                            mtlHinterbliebenenrenteTaldaza = witVorausbezahlt != null ? (witVorausbezahlt.Betrag ?? 0m) : 0m;
                            }
                        else if (finanzierungKonzept10Status)
                            {
                            if (!Decimal.TryParse(HinterbliebenenrenteMonatlichGesamt(produkt, GetSzenario(), 0), out mtlHinterbliebenenrenteTaldaza))
                                mtlHinterbliebenenrenteTaldaza = 0m;
                            }
                        }
                    }
                }

            return mtlHinterbliebenenrenteTaldaza;
            }

        #endregion

        #region Kapitalabfindung nach §3

        /// <summary>
        /// Ermittelt die monatliche Rente aus den Werten von RALDATOR Produkten des gegebenen Versicherungsnehmer
        /// </summary>
        /// <returns>monatliche Rente</returns>
        protected decimal GetMtlAltersrenteRaldator(BT_Produkt raldatorProdukt)
            {
            BT_Person person = VersichertePerson;
            BT_ST_Berufsstatus? stBerufsstatus = person.GetBerufsstatus();

            decimal mtlAltersrenteRaldator = 0m;

            // This uses the same status filter as the Taldaza variant. All other statuses receive no
            // Raldator old-age pension, but the fee check below still runs.
            if (stBerufsstatus == BT_ST_Berufsstatus.Selbstaendig_gewerblich_Mehrheitsgesellschafter ||
                stBerufsstatus == BT_ST_Berufsstatus.Selbstaendig_freiberuflich_Mehrheitsgesellschafter ||
                stBerufsstatus == BT_ST_Berufsstatus.Selbstaendig_Einzelunternehmer_Landwirt_Organmitglied)
                ////Bestimmung Berufsstatus falls Mehrheitsgesellschaft für Rent-/Kapitalisierung
                mtlAltersrenteRaldator = GetMtlRenteRaldator(raldatorProdukt);

            // The Raldator fee is deducted as a flat 5 per month, and the result never goes below 0.
            // For example 3.20 becomes 0, and 120 becomes 115.
            if (raldatorProdukt.MussRaldatorGebuehrenBeruecksichtigen(person))
                mtlAltersrenteRaldator = Math.Max(mtlAltersrenteRaldator - 5, 0);

            return mtlAltersrenteRaldator;
            }

        protected decimal GetMtlRenteRaldator(BT_Produkt raldatorProdukt)
            {
            decimal mtlRenteRaldator = 0m;

            if (raldatorProdukt == null)
                return mtlRenteRaldator;

            BT_Auslagerung auslagerung = raldatorProdukt.GetAuslagerung();
            if (auslagerung == null)
                return mtlRenteRaldator;

            String monatlicheRente = "";

            if (IstGarantierteRente(raldatorProdukt))
                {
                monatlicheRente = GarantierteRenteMtl(raldatorProdukt, 0);
                }
            else
                {
                monatlicheRente = GesamteRenteMtlOhneBwr(raldatorProdukt, 0, GetSzenario());
                }

            if (!Decimal.TryParse(monatlicheRente, out mtlRenteRaldator))
                mtlRenteRaldator = 0m;

            return mtlRenteRaldator;
            }

        protected decimal GetMtlBuRenteRaldator(BT_Produkt raldatorProdukt)
            {
            decimal mtlBuRenteRaldator = 0m;

            BT_Person person = VersichertePerson;

            if (raldatorProdukt == null)
                return mtlBuRenteRaldator;

            // For a disabled minority shareholder, the full Raldator pension is used. Otherwise only
            // the guaranteed disability pension is used, with a missing value counting as 0.
            if (person.GetBerufsstatus() == BT_ST_Berufsstatus.Berufsunfaehig_Minderheitsgesellschafter)
                {
                mtlBuRenteRaldator = GetMtlRenteRaldator(raldatorProdukt);
                }
            else
                {
                mtlBuRenteRaldator = GarantierteBURenteMtl(raldatorProdukt) ?? 0m;
                }

            // The flat fee of 5 is deducted here as well, and the result never goes below 0.
            if (raldatorProdukt.MussRaldatorGebuehrenBeruecksichtigen(person))
                mtlBuRenteRaldator = Math.Max(mtlBuRenteRaldator - 5, 0);

            return mtlBuRenteRaldator;
            }

        protected decimal GetMtlHinterbliebenenrenteRaldator(BT_Produkt raldatorProdukt)
            {
            decimal mtlHinterbliebenenrenteRaldator = 0m;

            BT_Person person = VersichertePerson;

            if (raldatorProdukt == null)
                return mtlHinterbliebenenrenteRaldator;

            // For survivors' provision from disability, the full Raldator pension is used. This comes
            // before the guarantee check, so this status never takes the guaranteed path.
            if (person.GetBerufsstatus() == BT_ST_Berufsstatus.Hinterbliebenenversorgung_aus_Berufsunfaehigkeit)
                mtlHinterbliebenenrenteRaldator = GetMtlRenteRaldator(raldatorProdukt);
            else if (IstGarantierteRente(raldatorProdukt))
                mtlHinterbliebenenrenteRaldator = GetMtlHinterbliebenenrenteRaldatorGarantiert(raldatorProdukt);
            else
                if (!Decimal.TryParse(HinterbliebenenrenteMonatlichGesamt(raldatorProdukt, GetSzenario(), 0), out mtlHinterbliebenenrenteRaldator))
                    mtlHinterbliebenenrenteRaldator = 0m;

            return mtlHinterbliebenenrenteRaldator;
            }

        protected decimal GetMtlHinterbliebenenrenteRaldatorGarantiert(BT_Produkt raldatorProdukt)
            {
            decimal mtlHinterbliebenenrenteRaldator = 0m;

            BT_Person person = VersichertePerson;

            if (raldatorProdukt == null)
                return mtlHinterbliebenenrenteRaldator;

            // This status does not arise when the method is reached from
            // GetMtlHinterbliebenenrenteRaldator, because that method handles it earlier. It matters
            // only for direct calls.
            if (person.GetBerufsstatus() == BT_ST_Berufsstatus.Hinterbliebenenversorgung_aus_Berufsunfaehigkeit)
                {
                if (!Decimal.TryParse(GarantierteRenteMtl(raldatorProdukt, 0), out mtlHinterbliebenenrenteRaldator))
                    mtlHinterbliebenenrenteRaldator = 0m;
                }
            else
                {
                if (!Decimal.TryParse(HinterbliebenenrenteMonatlichGarantiert(raldatorProdukt, 0), out mtlHinterbliebenenrenteRaldator))
                    mtlHinterbliebenenrenteRaldator = 0m;
                }

            return mtlHinterbliebenenrenteRaldator;
            }

        protected decimal? GetFutureService<T>() where T : BT_Versorgung, new()
            {
            BT_Produkt produkt = LebenProdukt;
            if ((produkt == null) || (produkt.BAV == null) || (produkt.BAV.Zusage == null))
                return null;

            BT_Zusage zusage = produkt.BAV.Zusage;
            decimal? zugesagteVersorgung = GetZugesagteVersorgung<T>(zusage);
            // The future service is the promised amount minus the past service, with a missing
            // past service counting as 0. If no promised amount can be determined, the result
            // stays null because of lifted decimal arithmetic. For example 500 promised minus 320
            // past gives 180.
            return zugesagteVersorgung - (GetPastService<T>(zusage) ?? 0);
            }

        protected decimal? GetPastService<T>(BT_Zusage zusage) where T : BT_Versorgung, new()
            {
            // Null means that no past-service entry for T exists. Callers treat null as 0 or as
            // the absence of a value.
            if ((zusage == null) || (zusage.Auslagerung == null) || (zusage.Auslagerung.PastService == null))
                return null;

            decimal? pastService = null;
            T pastServiceVersorgung = zusage.Auslagerung.PastService.GetVersorgung<T>(false);
            if (pastServiceVersorgung != null)
                pastService = pastServiceVersorgung.Betrag;

            return pastService;
            }

        /// <summary>
        /// Liefert vom Typ T die Versorgung aus der Zusage
        /// </summary>
        /// <typeparam name="T">Typ der Versorgung</typeparam>
        /// <param name="zusage">zu prüfende Zusage</param>
        /// <returns>Betrag oder null</returns>
        protected decimal? GetZugesagteVersorgung<T>(BT_Zusage zusage) where T : BT_Versorgung, new()
            {
            // This expects a non-null Zusage, because it is dereferenced without a check.
            T versorgung = zusage.GetVersorgung<T>(false);
            if (versorgung == null)
                return null;

            decimal? betrag = versorgung.Betrag;
            // Without a fixed amount, the amount is derived from a percentage of the old-age
            // pension. Only disability and survivors' pensions support this. Other types stay
            // null.
            if (betrag == null)
                {
                //Berechnung mittels Prozentsatz
                //Renteninvalidität:		Altersrente x Invalidenrentenprozentsatz
                if (versorgung is BT_InvalidenVersorgung)
                    betrag = GetBetragInvalidenversorgung();

                //Hinterbliebenenrente: 	    Altersrentex x ( Witwenrentenprozentsatz/100)
                else if (versorgung is BT_WitwenVersorgung)
                    betrag = GetBetragWitwenversorgung();
                }

            return betrag;
            }

        /// <summary>
        /// Berechnet den Betrag der Invaliden- bzw. Berufsunfähigkeitsversorgung
        /// </summary>
        /// <returns>Betrag, ansonsten 0</returns>
        protected decimal GetBetragInvalidenversorgung()
            {
            BT_Produkt produkt = LebenProdukt;
            if ((produkt == null) || (produkt.BAV == null) || (produkt.BAV.Zusage == null))
                return 0m;

            //Renteninvalidität:		Altersrente x Invalidenrentenprozentsatz
            BT_Zusage zusage = produkt.BAV.Zusage;
            decimal? betrag = null;

            BT_AltersVersorgung altersVersorgung = zusage.GetVersorgung<BT_AltersVersorgung>(false);
            BT_InvalidenVersorgung invalidenVersorgung = zusage.GetVersorgung<BT_InvalidenVersorgung>(false);

            if (invalidenVersorgung != null)
                {
                if (invalidenVersorgung.Betrag != null)
                    betrag = invalidenVersorgung.Betrag;
                else
                    {
                    if (altersVersorgung != null)
                        betrag = (altersVersorgung.Betrag * invalidenVersorgung.Prozentsatz) / 100;
                    }
                }

            return betrag ?? 0;
            }

        /// <summary>
        /// Berechnet den Betrag der Witwenversorgung
        /// </summary>
        /// <returns>Betrag, ansonsten 0</returns>
        protected decimal GetBetragWitwenversorgung()
            {
            //Hinterbliebenenrente: 	    Altersrentex x ( Witwenrentenprozentsatz/100)
            int hundert = 100;

            BT_Produkt produkt = LebenProdukt;
            if ((produkt == null) || (produkt.BAV == null) || (produkt.BAV.Zusage == null))
                return 0m;

            BT_Zusage zusage = produkt.BAV.Zusage;
            decimal? betrag = null;

            BT_AltersVersorgung altersVersorgung = zusage.GetVersorgung<BT_AltersVersorgung>(false);
            BT_WitwenVersorgung hinterbliebenenVersorgung = zusage.GetVersorgung<BT_WitwenVersorgung>(false);

            if (altersVersorgung != null && hinterbliebenenVersorgung != null)
                {
                if (hinterbliebenenVersorgung.Betrag != null)
                    betrag = hinterbliebenenVersorgung.Betrag;
                else
                    betrag = ((altersVersorgung.Betrag * hinterbliebenenVersorgung.Prozentsatz) / hundert);
                }
            else if (hinterbliebenenVersorgung != null)
                betrag = hinterbliebenenVersorgung.Betrag;

            return betrag ?? 0;
            }

        /// <summary>
        /// Prüft ob Garantierte Rente gerechnet wird
        /// </summary>
        /// <param name="raldatorProdukt">zu prüfendes Produkt</param>
        /// <returns>true/false</returns>
        protected Boolean IstGarantierteRente(BT_Produkt raldatorProdukt)
            {
            BT_Auslagerung auslagerung = raldatorProdukt.GetAuslagerung();

            BT_FinanzierungRaldator finanzierungRALDATOR = null;

            if (auslagerung != null)
                finanzierungRALDATOR = auslagerung.FinanzierungRaldator;

            // With a benefit commitment, the guarantee follows the reinsurance variant of the Raldator
            // financing. Otherwise a guarantee requires BOLZ combined with premium offsetting as
            // the surplus use before the benefit. Without financing data, the result is false.
            if (raldatorProdukt.HatLeistungszusage())
                {
                if (finanzierungRALDATOR != null)
                    {
                    if (finanzierungRALDATOR.Rueckdeckungsvariante == BT_ST_Anlagestrategie.Garantie_Klassik)
                        return true;
                    }
                }
            else
                {
                if (raldatorProdukt.HatBolz() && (raldatorProdukt.GetHauptVersicherung().UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08))
                    return true;
                }

            return false;
            }

        /// <summary>
        /// Ermittelt für Produkte aus RALDATOR Tarifbezeichnung für RdV
        /// </summary>
        /// <param name="taldazaProdukt">Produkt</param>
        /// <returns>Tarifbezeichnung der Hauptversicherung</returns>
        protected String GetRdvTarifbezeichnung(BT_Produkt taldazaProdukt)
            {
            String tarifbezeichnung = "";
            String rdvTarif = "";

            String hvTarifBez = HVTarifBez(taldazaProdukt);
            //4 stellige Zahl herausfiltern
            Match m = Regex.Match(hvTarifBez, @"\d{4}");
            if(m.Success)
                {
                // Keeps only the text after the four-digit number, and a leading "BI", "V" or
                // "BIV" there becomes "B". For example "XY1234BIV" gives the suffix "B" and the
                // result "NR1234B". A suffix with neither prefix still gets a "B" prepended.
                String tariftyp = Regex.Replace(hvTarifBez.Substring(m.Index + m.Length), @"^(BI)?(V)?", @"B");
                rdvTarif = "NR" + m.Value + tariftyp;
                tarifbezeichnung = rdvTarif;
                }

            return tarifbezeichnung;
            }

        /// <summary>
        /// Berechnet den RDV-Beitrag
        /// </summary>
        /// <param name="beitrag">RDV-Beitrag in Euro</param>
        /// <returns>Beitrag - RDV-Beitrag in Euro</returns>
        protected static decimal GetRdvBeitrag(decimal? beitrag)
            {
            //RDV beträgt 3 %
            decimal prozentsatz = 0.03M;
            // This returns the contribution after the 3 % deduction, not the deduction itself,
            // rounded to cents. For example 100.00 gives 97.00, and null gives 0.
            return Math.Round((beitrag ?? 0) * (1 - prozentsatz), 2);
            }

        protected static String GetRdvBeitrag(String beitrag)
            {
            decimal betrag;
            decimal betragMitAbzug = 0;
            // Text that does not parse falls through with 0 and is formatted like any other zero
            // amount.
            if (Decimal.TryParse(beitrag, out betrag))
                betragMitAbzug = GetRdvBeitrag(betrag);

            return BT_AllgemeineFunktionen.KonvertToStringOhneNullRueckgabe(betragMitAbzug, 2);
            }

        /// <summary>
        /// Ermittelt die übertragene monatliche Versorgung vom Typ T für das Produkt
        /// </summary>
        /// <typeparam name="T">Typ der Versorgung</typeparam>
        /// <param name="produkt">Produkt SYRIVO.Net.DM.Bipro.Leben.BT_Produkt</param>
        /// <returns>Betrag oder null</returns>
        protected decimal? GetUebertrageneZusage<T>(BT_Produkt produkt) where T : BT_Versorgung, new()
            {
            BT_Auslagerung auslagerung = produkt.GetAuslagerung();
            if (auslagerung == null)
                return null;

            // This is read before the type dispatch because the past-service path at the end needs
            // it. A null Zusage yields null there.
            BT_Zusage zusage = produkt.BAV.Zusage;

            Boolean hatUebertragung = false;
            Boolean hatAltVers = false;

            // For the special legacy stock, the monthly pension is computed directly from the
            // Taldaza/Raldator product values instead of from the transferred service. This applies only to
            // this transfer variant when there is no Taldaza financing, or when its past service is
            // not financed as an individual commitment.
            Boolean besondererAltbestand = auslagerung.Variante == BT_ST_Uebertragungsvariante.versicherungFormVAulZpDafuerSolltigesKapitalGrossEntgeltumwandlung10
                && (auslagerung.FinanzierungTaldaza == null || auslagerung.FinanzierungTaldaza.FinanzierungPastService != BT_ST_FinanzierungPastService.Einzelzusage);

            // Only the three pension types below are handled. Any other T returns null through the
            // flags, which stay false.
            if (typeof(T) == typeof(BT_AltersVersorgung))
                {
                if (produkt.IstPensionsfonds())
                    {
                    if (besondererAltbestand)
                        return GetMtlAltersrenteTaldaza(produkt);

                    hatUebertragung = auslagerung.HatUebertragungPsAlterTaldaza();
                    }
                else
                    {
                    if (besondererAltbestand)
                        return GetMtlAltersrenteRaldator(produkt);

                    hatUebertragung = auslagerung.HatUebertragungPsAlterRaldator();
                    hatAltVers = auslagerung.HatUebertragungFsAlterRaldator();
                    }
                }
            else if (typeof(T) == typeof(BT_InvalidenVersorgung))
                {
                if (produkt.IstPensionsfonds())
                    {
                    if (besondererAltbestand)
                        return GetMtlBuRenteTaldaza(produkt);

                    hatUebertragung = auslagerung.HatUebertragungPsInvalidenTaldaza();
                    }
                else
                    {
                    if (besondererAltbestand)
                        return GetMtlBuRenteRaldator(produkt);

                    hatUebertragung = auslagerung.HatUebertragungPsInvalidenRaldator();
                    hatAltVers = auslagerung.HatUebertragungFsInvalidenRaldator();
                    }
                }
            else if (typeof(T) == typeof(BT_WitwenVersorgung))
                {
                if (produkt.IstPensionsfonds())
                    {
                    if (besondererAltbestand)
                        return GetMtlHinterbliebenenrenteTaldaza(produkt);

                    hatUebertragung = auslagerung.HatUebertragungPsWitwenTaldaza();
                    }
                else
                    {
                    if (besondererAltbestand)
                        return GetMtlHinterbliebenenrenteRaldator(produkt);

                    hatUebertragung = auslagerung.HatUebertragungPsWitwenRaldator();
                    hatAltVers = auslagerung.HatUebertragungFsWitwenRaldator();
                    }
                }

            // A past-service transfer takes precedence. The future service is used only if no
            // past-service transfer is flagged. For pension funds, hatAltVers stays false, so only
            // the past service or null can come back.
            if (hatUebertragung)
                return GetPastService<T>(zusage);

            if (hatAltVers)
                return GetFutureService<T>();

            return null;
            }

        #endregion
        }
    }
