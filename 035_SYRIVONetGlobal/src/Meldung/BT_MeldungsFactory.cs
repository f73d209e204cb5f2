namespace SYRIVO.Net.Global.Meldung
{
    /// <summary>
    /// Fabrik zum Erstellen von Meldungen.
    /// </summary>
    public class BT_MeldungsFactory : BT_MeldungsBasisFactory<BT_MeldungsFactory>
    {
        /// <summary>
        /// Erstellt ein IBT_Meldung Objekt
        /// </summary>
        /// <param name="meldungsart">Art des Meldungsobjektes</param>
        /// <param name="biproMeldungsID">Optional - BiPRO Meldungsobjekt Enumeration</param>
        /// <param name="meldungsText">Meldungstext</param>
        /// <returns>Meldungsobjekt</returns>
        public IBT_Meldung GetBT_Meldung(BT_ST_Meldungsart meldungsart,
            BT_ST_Meldung? biproMeldungsID,
            string meldungsText)
        {
            // Parameter order differs from the constructor: text comes second there, the ID third.
            return new BT_Meldung(meldungsart, meldungsText, biproMeldungsID);
        }

        /// <summary>
        /// Erstellt ein IBT_Meldung Objekt ohne BiPRO Meldungsobjekt.
        /// </summary>
        /// <param name="meldungsart">Art des Meldungsobjektes</param>
        /// <param name="message">Meldungstext</param>
        /// <returns>Meldungsobjekt</returns>
        public IBT_Meldung GetBT_Meldung(BT_ST_Meldungsart meldungsart, string message)
        {
            return GetBT_Meldung(meldungsart, null, message);
        }

        /// <summary>
        /// Erstellt ein IBT_Meldung Objekt
        /// </summary>
        /// <param name="_meldungsText">Meldungstext wenn leer beinhaltet standardtext</param>
        /// <returns>Meldungsobjekt</returns>
        public IBT_Meldung GetMeldungsfehlerFuerPruefeErfassung(
            string _meldungsText)
        {
            // Whitespace-only text counts as missing and gets the default text.
            if (!string.IsNullOrWhiteSpace(_meldungsText))
            {
                var mdgTxt = _meldungsText;
                return this.GetBT_Meldung(
                BT_ST_Meldungsart.Fehler,
                BT_ST_Meldung.DatenUnvollstaendigOderFehlerhaft,
                mdgTxt);
            }
            else
            {
                var mdgTxt = "Pruefung: Fehlertext nicht definiert!";
                return this.GetBT_Meldung(
                BT_ST_Meldungsart.Fehler,
                BT_ST_Meldung.DatenUnvollstaendigOderFehlerhaft,
                mdgTxt);
            }
        }

        /// <summary>
        /// Erstellt ein IBT_Meldung Objekt
        /// </summary>
        /// <param name="_meldungsText">Meldungstext wenn leer beinhaltet standardtext</param>
        /// <returns>Meldungsobjekt</returns>
        public IBT_Meldung GetHinweismeldungInnerhalbKorrekturFunktionen(
            string _meldungsText)
        {
            if (!string.IsNullOrWhiteSpace(_meldungsText))
            {
                // Prefix marks the notice as coming from a correction step; the default text below
                // carries the same prefix.
                var mdgTxt = string.Format("Korrektur: {0}", _meldungsText);
                return this.GetBT_Meldung(
                    BT_ST_Meldungsart.Hinweis,
                    BT_ST_Meldung.DatenVeraendert,
                    mdgTxt);
            }
            else
            {
                var mdgTxt = "Korrektur: Hinweistext nicht definiert!";
                return this.GetBT_Meldung(
                    BT_ST_Meldungsart.Hinweis,
                    BT_ST_Meldung.DatenVeraendert,
                    mdgTxt);
            }
        }        

        /// <summary>
        /// Erstellt ein IBT_Meldung Objekt
        /// </summary>
        /// <param name="_meldungsText">Meldungstext</param>
        /// <returns>Meldungsobjekt</returns>
        public IBT_Meldung GetHinweismeldungInnerhalbErlaubtFunktionen(
            string _meldungsText)
        {
            // Unlike the two methods above, this one does no check for empty text; a null or blank
            // text is passed through.
            var mdgTxt = _meldungsText;
            return this.GetBT_Meldung(
                BT_ST_Meldungsart.Hinweis,
                BT_ST_Meldung.FunktionNichtUnterstuetzt,
                mdgTxt);
        }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Reviewed.")]
        public BT_MeldungsFactory()
        {

        }
    }
}
