namespace Unfall
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Bipro.Komposit;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Schnittstelle;

    /// <summary>
    /// Info-Klasse für Invalidität
    /// </summary>
    public class BT_InvaliditaetInfo : BT_InfoMitSchluessel
    {
        private BT_InvaliditaetInfo(string text, string schluessel)
            : base(text, schluessel)
        { }

        /// <summary>
        /// Das zugrundeliegende Datenobjekt
        /// </summary>
        public BT_InvaliditaetInfo InvaliditaetInfo { get; set; }

        /// <summary>
        /// Gibt die Grundsumme zurück
        /// </summary>
        public string Grundsumme
        {
            get { return Text; }
        }

        /// <summary>
        /// Gibt die Höchstentschädigungssumme zurück
        /// </summary>
        public decimal Hoechstsumme
        {
            // Maximum payout is five times the base sum, for example 40000 becomes 200000.
            // Convert.ToInt32 throws if Text is not a plain integer string, which the three
            // predefined values always are.
            get { return Convert.ToInt32(Text) * 5m; }
        }

        /// <summary>
        /// Gibt die vordefinierten Invaliditätssummen aus
        /// </summary>
        public static IEnumerable<BT_InvaliditaetInfo> Alle()
        {
            // Each access creates a new instance, so callers must compare entries by Schluessel,
            // never by reference.
            yield return Wert40000;
            yield return Wert50000;
            yield return Wert60000;
        }

        /// <summary>
        /// Gibt eine Auswahlliste zurück für alle möglichen Invaliditätssummen
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
        {
            yield return Wert40000.AuswahlEintrag;
            yield return Wert50000.AuswahlEintrag;
            yield return Wert60000.AuswahlEintrag;
        }

        /// <summary>
        /// Die BT_AuswahlEintrag<string> für die aktuelle Invaliditätssumme
        /// </summary>
        public BT_AuswahlEintrag<string> AuswahlEintrag
        {
            get
            {
                return new BT_AuswahlEintrag<string>(Schluessel, Text);
            }
        }

        /// <summary>
        /// Gibt die Info für die Invaliditätssumme 40.000
        /// </summary>
        public static BT_InvaliditaetInfo Wert40000
        {
            get { return new BT_InvaliditaetInfo("40000", "40000"); }
        }

        /// <summary>
        /// Gibt die Info für die Invaliditätssumme 50.000
        /// </summary>
        public static BT_InvaliditaetInfo Wert50000
        {
            get { return new BT_InvaliditaetInfo("50000", "50000"); }
        }

        /// <summary>
        /// Gibt die Info für die Invaliditätssumme 60.000
        /// </summary>
        public static BT_InvaliditaetInfo Wert60000
        {
            get { return new BT_InvaliditaetInfo("60000", "60000"); }
        }

        /// <summary>
        /// Erzeugt ein BT_InvaliditätInfo-Objekt mit durch den Schluessel
        /// </summary>
        public static BT_InvaliditaetInfo Create(string _schluessel)
        {
            if (string.IsNullOrWhiteSpace(_schluessel))
                return null;

            // Only the three predefined sums are accepted; any other key, including one with a
            // decimal part, yields null.
            return Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
        }

        /// <summary>
        /// Erzeugt eine BT_InvaliditaetInfo basiernd auf dem Verkaufsprodukt
        /// </summary>
        public static BT_InvaliditaetInfo Create(BT_Verkaufsprodukt verkaufsprodukt)
        {
            // Invaliditätssumme
            BT_Deckung deckung = BT_Unfall.holeDeckungAusDemVerkaufsprodukt(verkaufsprodukt);
            if (deckung == null)
                return null;

            // Datenobjekt Invalidität aus dem Antrag/SUH suchen
            for (int index = 0; index < deckung.VersicherungssummeOderLeistung.Count; index++)
            {
                // Only the first entry of type DeckungssummePersonenschaden is used; further
                // entries of that type are ignored.
                if (deckung.VersicherungssummeOderLeistung[index].ArtID == BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden)
                {
                    // The stored value is turned back into a key by ToString, so it must format
                    // exactly like "40000" to match; a decimal stored as "40000.00" would yield
                    // null.
                    return Create(deckung.VersicherungssummeOderLeistung[index].Wert.ToString());
                }
            }

            return null;
        }

        /// <summary>
        /// Füllt die vorgegebene Invaliditätssumme in das Bipro-Objekt
        /// </summary>
        public static void FuelleBipro(string _schluessel, BT_Verkaufsprodukt verkaufsprodukt)
        {
            int progression = 100;
            BT_Deckung deckung = BT_Unfall.holeDeckungAusDemVerkaufsprodukt(verkaufsprodukt);
            // If the product has no coverage yet, an empty one is added to the SUH insurance
            // before anything is validated, so an unknown key still leaves that empty coverage
            // behind.
            if (deckung == null)
                BT_Unfall.holeSUHVersicherungAusDemVerkaufsprodukt(verkaufsprodukt).Elementarprodukt.Add(deckung = new BT_Deckung());
            
            BT_InvaliditaetInfo info = BT_InvaliditaetInfo.Alle().FirstOrDefault(_info => _info.Schluessel==_schluessel);
            // Unknown keys are ignored silently and nothing is written into the coverage.
            if (info == null)
                return;   
            
            BT_Unfall.setzeVersicherungssummeOderLeistungInDeckung(
                deckung, BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden, info.Text,
                BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20, BT_ST_Waehrungsschluessel.Euro_EUR);
            // Maximum payout = base sum × progression / 100, where progression is taken as a
            // percentage; for example 50000 at 500 gives 250000. Unlike the Hoechstsumme property,
            // this depends on the product's progression.
            BT_Unfall.setzeVersicherungssummeOderLeistungInDeckung(
                deckung, BT_EnumVersicherungssummeOderLeistungBasis.Hoechstentschaedigungssumme, 
                (Convert.ToDecimal(info.Text) * BT_Unfall.holeWertAusHandwerkerschutz(verkaufsprodukt, BT_EnumVersicherungssummeOderLeistungBasis.Progression) / progression).ToString(),
                BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20, BT_ST_Waehrungsschluessel.Euro_EUR);
        }
    }
}
