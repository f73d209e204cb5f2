using System;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Klasse für die Provisionsfunktionen
    /// </summary>
    public class BT_Provision
    {
        /// <summary>
        /// Leben.Produkt 
        /// </summary>
        private BT_Produkt Lebenprodukt { set; get; }

        /// <summary>
        /// Hauptversicherung vom hier im Programm verwendeten Typ
        /// </summary>
        private BT_Elementarprodukt LebenHV { set; get; }

        /// <summary>
        /// Konstruktor mit Leben.Produkt zur Nutzung als Objekt
        /// </summary>
        public BT_Provision(BT_Produkt _lebenprodukt)
        {
            // The product may be null. Every public entry point then returns early, because it
            // checks for null before using it.
            this.Lebenprodukt = _lebenprodukt;
            if (this.Lebenprodukt != null)
            {
                // The main insurance is read once here and not read again. If the product's main
                // insurance changes later, this object keeps working with the old one.
                this.LebenHV = this.Lebenprodukt.GetHauptVersicherung();
            }
        }

        /// <summary>
        /// Setzt Leben-Produkt und Elementar-Leben-Produkt (HV und ZVS) die neu ermittelten Werte für APS und Lebenswert (vor Zusammenführung für Ausgabe im Energie-Kalkulator)
        /// </summary>
        public void SetzeAPSummeUndLebenswert()
        {
            // Without a product there is nothing to add up, so no value on the product or its
            // riders is changed.
            if (this.Lebenprodukt == null) {
                return;
            }
            // Without a main insurance, neither the main insurance nor the riders are updated.
            if (this.LebenHV == null)
            {
                return;
            }
            decimal? summeAPS = null;
            decimal? summeLebenswert = null;
            // jetzt Hauptversicherung holen und prüfen
            string txtTarifkennzeichen = this.LebenHV.TKZ;

            // Laufzeit holen, damit richtige BS-Faktoren verwendet werden - 5.1.3.6.4 Einzelbeiträge
            int laufzeitInJahren = this.LebenHV.DauerInJahren() ?? 0;

            // BSFaktor holen
            decimal? bsFaktorHV = BT_BSFaktorenHVCache.TryGetBSFaktorenHV(txtTarifkennzeichen, laufzeitInJahren);

            // Beitragssumme bei Betrachtung HV holen
            decimal? beitragssumme = BeitragsSumme(this.LebenHV);

            // Neue APS-Summe berechnen
            this.LebenHV.APSumme = BerechneAPSumme(beitragssumme, bsFaktorHV);
            // Neuen Lebenswert berechnen
            this.LebenHV.Lebenswert = BerechneLebenswert(this.LebenHV.APSumme);

            // The running totals start from the main insurance's values. If its APSumme is null,
            // the totals stay null after adding the riders, because adding anything to a null
            // decimal? gives null.
            summeAPS = this.LebenHV.APSumme;
            summeLebenswert = this.LebenHV.Lebenswert;
            // ZVS holen
            foreach (BT_Elementarprodukt zvsProdukt in this.Lebenprodukt.GetZusatzVersicherungen())
            {
                // BSFaktor holen
                decimal? bsFaktorZVS = BT_BSFaktorenZVSCache.TryGetBSFaktorenZVS(zvsProdukt.TKZ);
                // Beitragssumme für ZVS holen
                decimal? beitragssummeZVS = BeitragsSumme(zvsProdukt);
                // Neue APS-Summe berechnen
                zvsProdukt.APSumme = BerechneAPSumme(beitragssummeZVS, bsFaktorZVS);
                // Neuen Lebenswert berechnen
                zvsProdukt.Lebenswert = BerechneLebenswert(zvsProdukt.APSumme);

                // Lifted decimal? addition: a single rider with no value makes the whole product
                // sum null.
                summeAPS = summeAPS + zvsProdukt.APSumme;
                summeLebenswert = summeLebenswert + zvsProdukt.Lebenswert;
            }
            // jetzt Lebenprodukt mit neuen Summen APS und Lebenswert belegen
            this.Lebenprodukt.APSumme = summeAPS;
            // The product totals are written only after every rider has been recalculated, so they
            // always match the values just stored on the parts.
            this.Lebenprodukt.Lebenswert = summeLebenswert;
        }

        /// <summary>
        /// BS-Faktoren mit Beitragssumme multiplizieren und runden um APSumme zu bilden
        /// </summary>
        /// <param name="_beitragssumme"></param>
        /// <param name="_bsfaktor"></param>
        /// <returns></returns>
        private static decimal? BerechneAPSumme(decimal? _beitragssumme, decimal? _bsfaktor)
        {
            // A missing sum or a missing factor (for example, the tariff is not in the factor
            // table) gives no APSumme, not zero.
            if (!_beitragssumme.HasValue || !_bsfaktor.HasValue)
            {
                return null;
            }
            // The factor is a percentage. Example: sum 12000 with factor 4.5 gives 12000 * 0.045 =
            // 540.00. The result is rounded to cents, and a half cent rounds away from zero.
            decimal apsumme = decimal.Round(_beitragssumme.Value * (_bsfaktor.Value / 100), 2, MidpointRounding.AwayFromZero);
            return apsumme;
        }

        /// <summary>
        /// Lebenswert kaufmännsich runden - Multiplikator aus Anlage V Tabelle - 1 - 5.3.3.4 Berechnung des Lebenswerts nach Paragraph 78 Abs. 3 VVG
        /// </summary>
        /// <param name="_apsumme"></param>
        /// <returns>Lebenswert</returns>
        private static decimal? BerechneLebenswert(decimal? _apsumme)
        {
            // A null APSumme leads to a null Lebenswert, so callers can tell "no value" apart from
            // zero.
            if (!_apsumme.HasValue)
            {
                // Es kann sein, dass der Wert nicht in einer Tabelle stand...
                // In diesem Fall gibt es auch keinen Lebenswert, also gleich raus
                return null;
            }
            // The result is rounded to whole units, and .5 rounds away from zero. Example: 540.00
            // * 1.142 = 616.68, which gives 617.
            decimal lebenswert = decimal.Round(1.142000m * _apsumme.Value, 0, MidpointRounding.AwayFromZero);
            return lebenswert;
        }

        /// <summary>
        /// Liefert die Provisionsprämie aus den Beiträgen für das Übergebene Versicherungsprodukt - 5.1.3.6.4 Einzelbeiträge
        /// </summary>
        /// <returns></returns>
        private decimal? BeitragsSumme(BT_Elementarprodukt _ep)
        {
            // The main insurance is needed even when a rider is being processed, because the
            // Zulagenrente and call-off checks below look at the main insurance, not at the
            // product passed in.
            if (_ep == null || this.LebenHV == null) { return null; }
            // alle Beiträge für das relevante Gesamt - 5.1.2.7.4	Versicherungsbeitrag (Gesamtbeitrag gemäß §6 (1) VVG )
            BT_Beitrag beitrag = _ep.Beitrag.SingleOrDefault(_beitr => _beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
            // SingleOrDefault throws if more than one contribution of this type exists. Without
            // one, there is no sum.
            if (beitrag == null) { return null; }
            // 5.1.3.1.5.9 Grundsätzliches zu Einmalbeiträgen
            if (beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6) { return beitrag.Betrag; }
            // For a single premium the amount itself is the sum, and the term is not needed. For a
            // running premium the term is required.
            if (beitrag.Dauer == null) { return null; }
            // es liegt ein laufender Zahlbeitrag vor...
            // hole Laufzeit in Jahren und Monaten

            int laufzeitInJahre = beitrag.Dauer.LaufzeitJahre ?? 0;
            // Missing years or months count as zero.
            int laufzeitInMonate = beitrag.Dauer.LaufzeitMonate ?? 0;

            // Prüfe Zulagenrente
            if (this.LebenHV.IstZulagenRente())
            {
                // Five years are taken off, and the term never goes below zero.
                laufzeitInJahre = Math.Max(0, laufzeitInJahre - 5);
            }
            // prüfe auf Tarife mit Aufschub- und Abrufdauer - 5.1.3.1.4.3 Versicherungsperiode / 5.1.3.6.4 Einzelbeiträge
            if (this.Lebenprodukt.IstTarifMitAbrufzeitraum())
            {
                // For NFV the call-off phase is fixed at 5 years, whatever the tariff says.
                int? abrufphase = this.LebenHV.GetAbrufphaseJahre();
                if (this.LebenHV.IstNFV()) {
                    abrufphase = 5;
                }
                // Only a positive phase shortens the term, and the term is clamped at zero.
                if (abrufphase.HasValue)
                {
                    if (abrufphase > 0)
                    {
                        laufzeitInJahre = Math.Max(0, laufzeitInJahre - abrufphase.Value);
                    }
                }
            }

            //- Berufsunfähigkeits-Versicherung - bis zum 40. Lebensjahr
            //- Berufsunfähigkeits-Zusatzversicherung - bis zum 40. Lebensjahr
            //- Zulagenrenten-Versicherung (auch vor 2002 abgeschlossene Tarife)  - bis zum 45. Lebensjahr
            //- Kapitalisierungsgeschäft (einschließlich vor 2002 abgeschlossener Tarife)  - bis zum 10. Vertragsjahr
            //- Renten-Versicherung gegen laufenden Beitrag - bis zum 35. Lebensjahr
            //- Renten-Versicherung gegen laufenden Beitrag ohne Pflicht des Versicherten zu weiteren Einzahlungen - bis zum 1. Vertragsjahr
            //- Pflegerenten-Versicherung - bis zum 40. Lebensjahr
            //- Risikoversicherung - bis zum 40. Lebensjahr
            int provisionsdauergrenze = this.GetProvDauerGrenze(_ep);

            // The term used for commission is capped at the limit for the product type. Example:
            // 30 years with a limit of 40 stays 30, while 45 years becomes 40.
            if (laufzeitInJahre > provisionsdauergrenze)
            {
                laufzeitInJahre = provisionsdauergrenze;
            }
            // Once the limit is reached, the extra months are dropped so the total never goes past
            // the limit.
            if (laufzeitInJahre == provisionsdauergrenze)
            {
                // Es soll keiner der Zusätze für die monatliche Dauer berücksichtigt werden
                laufzeitInMonate = 0;
            }


            // Die Provisionssumme errechnen
            int zwInt = BT_DatenAllgemein.IntZahlweise(beitrag.Zahlungsweise); // hole Integer der Zahlweise

            // Berechne Beitragssumme und berücksichtige die Zahlweise - 5.1.3.6.4 Einzelbeiträge
            decimal? beitragssumme = (beitrag.Betrag) * zwInt;

            // Example: a monthly premium of 50 with payment mode 12 gives 600 per year, and 20
            // years give 12000.
            decimal? provisionssumme = beitragssumme * laufzeitInJahre;

            // Wenn Monate im Wert sind müssen diese am Ende noch hinzugefügt werden
            if (laufzeitInMonate > 0)
            {
                // Wenn die Monatsberechnung später erfolgen muss...
                // - bei monatliche Versicherungperiode für die nicht abgelaufenen Kalendermonate der Versicherungsperiode
                // - bei quartalsweiser Versicherungsperiode für die nicht abgelaufenen Kalenderquartale der Versicherungsperiode
                // - bei halbjährlicher Versicherungsperiode für die nicht abgelaufenen Kalenderhalbjahre der Versicherungsperiode
                // - bei jährlicher Versicherungsperiode für die nicht abgelaufenen Kalenderjahre der Versicherungsperiode
                if (zwInt == 12)
                {
                    // Monthly payment: every remaining month adds one premium. Example: 7 months
                    // add 7 * 50 = 350.
                    provisionssumme = provisionssumme + (beitrag.Betrag * laufzeitInMonate);
                }
                else if (zwInt == 4)
                {
                    // Quarterly payment: only full quarters count. Example: 7 months gives 2
                    // quarters, 3 months gives none, and 10 or more months give 3.
                    int monatMulti = 0;
                    if (laufzeitInMonate > 9)
                    {
                        monatMulti = 3;
                    }
                    else if (laufzeitInMonate > 6)
                    {
                        monatMulti = 2;
                    }
                    else if (laufzeitInMonate > 3)
                    {
                        monatMulti = 1;
                    }
                    provisionssumme = provisionssumme + (beitrag.Betrag * monatMulti);
                }
                else if (zwInt == 2)
                {
                    // Half-yearly payment: only more than 6 months adds one premium. With yearly
                    // payment, months never add anything.
                    if (laufzeitInMonate > 6)
                    {
                        provisionssumme = provisionssumme + beitrag.Betrag;
                    }
                }
            }
            // Null when the amount is null, because the decimal? arithmetic carries null through.
            return provisionssumme;
        }

        /// <summary>
        /// prüft Versicherungsprodukttyp auf HV-Typen und liefert ggf. Provisionsdauergrenze zurück
        /// </summary>
        /// <returns>Provisionsdauergrenze</returns>
        private int GetProvDauerGrenze(BT_Elementarprodukt _lep)
        {
            // The checks run in this order and the first match wins. A disability cover is
            // therefore limited to 40 even if other checks would also apply.
            if (_lep == null)
            {
                return 0;
            }
            if (_lep.IstHauptversicherung == true)
            {
                if (_lep.IstBerufsunfaehigkeit())
                {
                    return 40;
                }
                if (_lep.IstPflegeRente())
                {
                    return 40;
                }
                if (_lep.IstRisikoversicherung())
                {
                    return 40;
                }
                if (_lep.IstZulagenRente())
                {
                    return 45;
                }
                if (_lep.IstKapitalisierungstarif())
                {
                    return 10;
                }
                if (_lep is BT_Rente)
                {
                    // Only an annuity main insurance with this attribute gets the one-year limit.
                    // Every other main insurance that matches no earlier check falls back to 35.
                    if (_lep.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Prämienrückgewährohnetarifl))
                    {
                        // Renten-Versicherung gegen laufenden Beitrag ohne Pflicht des Versicherten zu weiteren Einzahlungen - bis zum 1. Vertragsjahr
                        return 1;
                    }
                }
                // Renten-Versicherung gegen laufenden Beitrag - bis zum 35. Lebensjahr
                return 35;
            }
            // Riders always get 40. When IstHauptversicherung is null, the limit is 0, which
            // reduces the commission term to zero.
            if (_lep.IstHauptversicherung == false)
            {
                // alle Provisions-/Ratenzahlungen enden bis zum 40 LJ
                return 40;
            }
            else {
                return 0;
            }
        }
    }
}
