using System;
using System.Diagnostics;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.BavOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;


namespace SYRIVO.Net.BL.BavOF.Pensionszusage
{
    /// <summary>
    /// Klasse stellt Ausgaben für den Vertragsabschnitt "Rückdeckung" bereit
    /// </summary>
    public abstract class BT_PzBildschirmausgabe
    {
        #region consts

        /// <summary>
        /// Muss in tw. von der Basisklasse ausgegeben werden können. In der Konstante steht der Wert, den anzuzeigen ist,
        /// wenn wirklich keine Rückdeckung vorliegt.
        /// </summary>
        /// <remarks>
        /// Nicht "Keine", weil der Text in die erste Spalte soll in diesen Fällen. Deshalb besser "0,00 EUR", weil
        /// dieser Wert für keine Rückdeckung auch bei Alter und HR letztlich angezeigt wird.
        /// </remarks>
        protected const string KeineRueckdeckung = @"0,00 EUR";

        #endregion consts

        #region properties

        private bool? istBarwertAusgabe;

        #endregion properties

        #region methods

        /// <summary>
        /// Bisherige Rückdeckung
        /// </summary>
        public abstract void AddAusgabeBisherigeRueckdeckung(BT_ExpanderObjekt expander);

        /// <summary>
        /// Add Ausfinanzierungsgrad
        /// </summary>
        public abstract void AddAusgabeAusfinanzierungsgrad(BT_ExpanderObjekt expander);

        /// <summary>
        /// Zur Hauptversicherungszeit
        /// </summary>
        public abstract void AddAusgabeLeistung(BT_ExpanderObjekt expander);

        #endregion methods

        #region protected

        /// <summary>
        /// Ist es eine BOLZ-Pensionszusage?
        /// </summary>
        protected bool IstBolz { get; private set; }

        /// <summary>
        /// Produkt
        /// </summary>
        protected BT_Produkt Produkt { get; private set; }

        /// <summary>
        /// HV
        /// </summary>
        protected BT_Elementarprodukt Hv { get; private set; }

        /// <summary>
        /// VP
        /// </summary>
        protected BT_Person Vp { get; private set; }

        /// <summary>
        /// HV-Endalter
        /// </summary>
        protected int? HvEndalter { get; private set; }

        /// <summary>
        /// Zusage
        /// </summary>
        protected BT_Zusage Zusage { get; private set; }

        /// <summary>
        /// Geschäftsvorgang
        /// </summary>
        protected BT_Geschaeftsvorgang Daten { get; private set; }

        #endregion protected

        #region constructor

        /// <summary>
        /// Konstruktor
        /// </summary>
        protected BT_PzBildschirmausgabe(BT_Zusage zusage, BT_Produkt produkt, BT_Person vp, BT_Geschaeftsvorgang daten)
        {
            Zusage = zusage;
            Produkt = produkt;
            Vp = vp;
            Daten = daten;
            // With a null product, IstBolz stays false and Hv and HvEndalter stay null, so the
            // labels then end in "Alter " with no number.
            if (produkt != null)
            {
                IstBolz = produkt.HatBolz();
                Hv = produkt.GetHauptVersicherung();
                if (Hv != null)
                {
                    HvEndalter = Hv.Endalter;
                }
            }
        }

        #endregion constructor

        #region protected methods

        /// <summary>
        /// Ist es ein Top-Barwert orientiert? Dann werden Leistungen nicht monatlich ausgewiesen, sondern als einmaliges Kapital zum KAlkuzlationsende
        /// (bzw. HVEndalter, wenn nicht vorhanden).
        /// </summary>
        protected bool IstTopBarwertorientiert
        {
            get
            {
                // Evaluated once and cached in istBarwertAusgabe; later changes to the
                // commitment's TarifOptimierung are not picked up. The result is true only when an
                // optimisation exists and its type is TOPBarwertOrientiert.
                return (this.istBarwertAusgabe ?? (this.istBarwertAusgabe = (Zusage != null && Zusage.TarifOptimierung != null &&
                                                                             Zusage.TarifOptimierung.ArtID == BT_ST_TopArt.TOPBarwertOrientiert))).Value;
            }
        }

        #endregion protected methods


        #region protected methods

        /// <summary>
        /// Fügt die Ausfinanzierungsgrad-Ausgaben für gegebene BiPRO-Versoirgung hinzu
        /// </summary>
        protected void AddBildschirmausgabeAusfinanzierungsgrad(BT_ExpanderObjekt expander, BT_Versorgung versorgung, string anzeigetext)
        {
            // If the benefit or its funding level is missing, no row is added.
            if (versorgung != null)
            {
                if (versorgung.Ausfinanzierungsgrad != null)
                {
                    // Formatting with "N2" uses the current culture, for example 87.5 becomes
                    // "87,50 %" under German culture.
                    expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts(anzeigetext, versorgung.Ausfinanzierungsgrad.Value.ToString("N2") + @" %", false, false));
                }
            }
        }

        /// <summary>
        /// Fügt eine Debug-Sicht auf den effektiv verwendet Betrag, falls der Betrag gekürzt wird, weil die AFG beschränkend wirkte, hinzu.
        /// (Anmerkung: Diese Info ist nur für den OF-AV ergänzend interessant, dma die Dienstleister wirklich nur den effektiven Wert
        /// bekommen, berücksichtigt also.)
        /// </summary>
        [Conditional("DEBUG")]
        private static void DebugAusgabeBetragLeistung(BT_ExpanderObjekt expander, BT_Versorgung versorgung, string anzeigetext)
        {
            if (versorgung != null)
            {
                if (versorgung.Betrag != null)
                {
                    // Shown only when the funding level is set and not 100. Otherwise the
                    // effective amount equals Betrag.
                    if ((versorgung.Ausfinanzierungsgrad ?? 100) != 100)
                    {
                        // The amount is scaled by the funding level, for example 1200 at 75 %
                        // gives 900,00. It is rounded to cents with the banker's rounding that
                        // Math.Round uses by default.
                        var s = (Math.Round(versorgung.Betrag.Value * versorgung.Ausfinanzierungsgrad.Value / 100, 2)).ToString("N2");

                        expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts(@"DEBUG -> " + anzeigetext, s + @" EUR", false, false));
                    }
                }
            }
        }

        #endregion protected methods
    }
    
}
