/*
 * Searches the monthly guaranteed pension Hv must have, from 1 to 50000, for the product's
 * GesamteMonatlicheRente at Ablauf to reach a target. Each step replaces the guaranteed-pension
 * entry on Hv and its linked calculation instruction on Produkt. When Hv has a
 * Hinterbliebenenrente, each step also sets that pension as a percentage. The percentage comes
 * either from the setting recorded at construction or from the widow's pension target times a
 * Witwenfaktor that is computed once.
 */
using System;
using System.Linq;

using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;

using SYRIVO.Net.DM.Zendelio.Leben;


namespace SYRIVO.Net.BL.BAV.Naeherung
{
    /// <summary>
    /// Gesamtrente ohne BWR (Betriebsrentenwahlrecht)
    /// </summary>
    /// <remarks>
    /// Zum Ziel sind die Leistungseinheit Monat und die Leistungsart 4
    /// gefordert.
    /// </remarks>
    public class BT_NaeherungGesamtrenteOhneBwr : BT_Naeherung
    {

        #region =====   Konstruktoren   =====

        /// <summary>
        /// Captures the Hinterbliebenenversorgung setting of Hv before SetVorgabe overwrites it
        /// with a Prozentsatz, so every step works from the original setting.
        /// </summary>
        public BT_NaeherungGesamtrenteOhneBwr(BT_BAV bl, decimal witwenrente)
        {
            Init(bl);
            WitwenrenteGesamt = witwenrente;


            // If this holds but Hv has no Hinterbliebenenversorgung, both recorded values stay
            // null and SetVorgabe arrives at 0 percent.
            if (BT_BAV.IstHinterbliebeneneinschlussErfassbar(this.Produkt, Bl.AktuellerBenutzer))
            {
                IstHinterbliebenenEinschlussErfasst = true;

                if (Hv is BT_Rente && ((BT_Rente)Hv).Hinterbliebenenversorgung != null)
                {
                    VorgabeArtHintebliebenenrente = ((BT_Rente)Hv).Hinterbliebenenversorgung.VorgabeArt;
                    VorgabeWertHinterbliebenenrente = ((BT_Rente)Hv).Hinterbliebenenversorgung.VorgabeWert;
                }
            }
        }

        #endregion


        #region =====   Properties   =====
        protected override decimal MinVorgabe           { get { return 1; }}
        protected override decimal MaxVorgabe           { get { return 50000; }}
        protected override decimal MinVorgabenschritt   { get { return 0.05m; }}

        private decimal WitwenrenteGesamt               { get; set; }

        private decimal? witwenfaktor;
        /// <summary>
        /// Faktor von der gewünschten Ablaufleistung auf die nach der Erlebenphase durch die Witwe ausgezahlten. 
        /// </summary>
        private decimal Witwenfaktor
        {
            get
            {
                if (!witwenfaktor.HasValue)
                    witwenfaktor = BerechneWitwenFaktor();

                return witwenfaktor.Value;
            }
        }

        private bool IstHinterbliebenenEinschlussErfasst { get; set; }
        private BT_ST_VorgabeArt? VorgabeArtHintebliebenenrente { get; set; }
        private decimal? VorgabeWertHinterbliebenenrente { get; set; }
        #endregion


        #region =====   Methoden   =====

        /// <summary>
        /// Ermittelt die erlaubte Abweichung zum Zielwert
        /// </summary>
        protected override decimal GetErlaubteAbweichung(decimal ziel)
        {
            // 0.05 percent of the target, with a floor of 0.05: a target of 1000 allows 0.50, and
            // a target of 50 allows 0.05.
            return Math.Max(ziel * 0.0005M, 0.05M);
        }

        protected override void SetVorgabe(BT_Naeherungswerte werte)
        {
            // Removing the earlier entries first keeps each search step from stacking another
            // guaranteed pension and instruction.
            Produkt.VorgabeBerechnung.RemoveAll(x => x.Kontext == BT_EnumVorgabeBerechnungKontextBasis.Rente);
            Hv.VersicherungssummeOderLeistung.RemoveAll(x => x.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);

            if (Hv.HatHinterbliebenenrente())
            {
                decimal hinterbliebenenrenteInProzent;

                BT_Rente rente = Hv as BT_Rente;

                if (rente.Hinterbliebenenversorgung == null) rente.Hinterbliebenenversorgung = new BT_Hinterbliebenenversorgung();


                if (IstHinterbliebenenEinschlussErfasst)
                {
                    // A Prozentsatz is used as recorded. Any other kind is read as a yearly amount
                    // and turned into a share of the monthly Vorgabe: 2400 / 12 = 200, and against
                    // a Vorgabe of 1000 that gives 20.00.
                    if (VorgabeArtHintebliebenenrente == BT_ST_VorgabeArt.Prozentsatz)
                        hinterbliebenenrenteInProzent = VorgabeWertHinterbliebenenrente.HasValue ? VorgabeWertHinterbliebenenrente.Value : 0;
                    else
                        hinterbliebenenrenteInProzent = Math.Round((VorgabeWertHinterbliebenenrente.HasValue ? VorgabeWertHinterbliebenenrente.Value : 0) / 12 / werte.Vorgabe * 100, 2);
                }
                else
                {
                    // Without a recorded setting, the widow's pension target is taken as a share
                    // of the total target and scaled by Witwenfaktor: 300 of 1000 is 30, and 30 ×
                    // 1.2 gives 36.00.
                    hinterbliebenenrenteInProzent = WitwenrenteGesamt / werte.Zielwert * 100;
                    hinterbliebenenrenteInProzent = Math.Round(hinterbliebenenrenteInProzent * Witwenfaktor, 2);
                }



                rente.Hinterbliebenenversorgung.VorgabeArt = BT_ST_VorgabeArt.Prozentsatz;
                // A small Vorgabe set against a large yearly amount can exceed 100 percent, so the
                // value is capped at 100.
                rente.Hinterbliebenenversorgung.VorgabeWert = Math.Min(100m, hinterbliebenenrenteInProzent);
            }

            // The new GUID links the guaranteed pension to its instruction through ObjektID and
            // ReferenzAufObjektID.
            string objektID = Guid.NewGuid().ToString();

            BT_VersicherungssummeOderLeistung garantierteRente = new BT_VersicherungssummeOderLeistung
            {
                ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                Wert = werte.Vorgabe,
                Waehrung = BT_ST_Waehrungsschluessel.Euro,
                Werteinheit = BT_ST_Werteinheit.PositiverBetrag,
                ObjektID = objektID
            };

            BT_VorgabeBerechnung vorgabeBerechnungRente = new BT_VorgabeBerechnung
            {
                ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente,
                Kontext = BT_EnumVorgabeBerechnungKontextBasis.Rente,
                ReferenzAufObjektID = objektID
            };

            Hv.VersicherungssummeOderLeistung.Add(garantierteRente);
            Produkt.VorgabeBerechnung.Add(vorgabeBerechnungRente);
        }


        protected override void LeseErgebnis(BT_Naeherungswerte werte)
        {
            //Wir brauchen den Angebotswert, welcher zum Zeitpunkt des Rentenbeginns aktuell ist.
            //Dabei kann sich der Wert durch die Dynamisierung im Zeitablauf ändern.

            BT_ST_Szenario szenario = Hv.GetSzenario();

            // Falls back to 0 when no amount is found, which the search then treats as far below
            // target.
            decimal ergebnis = Bl.SucheBetragDecimal(Produkt, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteMonatlicheRente_4, szenario, Produkt.Ablauf_DateTime.Value) ?? 0;

            werte.Ergebnis = ergebnis;
        }
        #endregion




        #region Haupt- Nebenrechentage und Schnittstelle
        /// <summary>
        /// Starts at a third of the target and at the target itself: a target of 900 gives 300 and
        /// 900.
        /// </summary>
        protected override decimal GetNiedrigenStartwert(decimal ziel)
        {
            return Math.Round(ziel / 3, 2);
        }

        protected override decimal GetHohenStartwert(decimal ziel)
        {
            return ziel;
        }
        #endregion


        #region Berechnung des Hinterbliebenenfaktors

        /// <summary>
        /// Multiplies a base factor that grows with term (0.9 or 1.5 percent per year) by an
        /// invest-bonus factor when the rate exceeds 3, then by the term band factor. It applies a
        /// further 1.05 when an ArbeitskraftAbsicherung of Art Rente exists, and never returns less
        /// than 1. Example: 20 years, not teildynamisch, gives 1.30; with an invest bonus at rate
        /// 4, 4^1.4 ≈ 6.96, and 1 + 6.96/100 × 20/35 ≈ 1.0398, giving about 1.352.
        /// </summary>
        private decimal BerechneWitwenFaktor()
        {
            const int mindestHochrechnung      = 3;
            int       laufzeit                 = Hv.DauerInJahren() ?? 0;
            decimal   bonusratenfaktor;

            if (Hv.IstTeildynamischeBonusrente_I())
                bonusratenfaktor = 1.0m + 0.009m * laufzeit;
            else
                bonusratenfaktor = 1.0m + 0.015m * laufzeit;

            if (Hv.HatInvestBonus() && Hv.Hochrechnungszins > mindestHochrechnung)
            {
                decimal anteilHinterbliebenenrentenfaktor = laufzeit / 35m;
                decimal effektiveHochrechnung             = (decimal)Math.Pow((double)(Hv.Hochrechnungszins ?? 0) ,1.4);
                decimal investBonusfaktor                 = 1 + effektiveHochrechnung / 100 * anteilHinterbliebenenrentenfaktor;

                bonusratenfaktor *= investBonusfaktor;
            }

            // Term bands: under 15 years × 0.95, 31–35 × 1.03, 36–40 × 1.08, over 40 × 1.10; 15–30
            // years stay unchanged.
            if (laufzeit < 15)
                {bonusratenfaktor *= 0.95m;}
            else if (laufzeit > 40)
                {bonusratenfaktor *= 1.10m;}
            else if (laufzeit > 35)
                {bonusratenfaktor *= 1.08m;}
            else if (laufzeit > 30)
                {bonusratenfaktor *= 1.03m;}

            if (Produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(x => x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente))
                bonusratenfaktor *= 1.05m;

            // The floor matters for short terms: a term of 0 gives 1.0 × 0.95 = 0.95, which is
            // returned as 1.
            return Math.Max(1, bonusratenfaktor);
        }

        #endregion
    }
}
