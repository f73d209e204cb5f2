/*
 * Declares the contract for a component that, given business-process objects, calculates an
 * action, creates its output documents, builds a summary for a calculation run and records errors
 * for it. All members but the error writer report success as a bool and return their results
 * through out parameters, including a message string. The run identifier string is a parameter of
 * the document, summary and error members, and it is optional only for document creation.
 */
using System;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;

namespace SYRIVO.Net.BL.BestandsaktionLeben
{
    /// <summary>
    /// Schnittstelle für den AktionsGenerator
    /// </summary>
    public interface BT_IBestandsaktionLebenAktionsGenerator
    {

        /// <summary>
        /// Hat die Berechnung und die Dokumenterstellung geklappt?
        /// </summary>
        bool TryErzeugeAktionsdokumente
        (BT_Geschaeftsvorgang geschaeftsvorgangMitParametern, BT_Geschaeftsvorgang geschaeftsvorgangOnTheFlyBestandsaktion, out BT_BestandsaktionMelleNorteiTransferObjekt pdfOutput, out BT_BestandsaktionMelleNorteiTransferObjekt calnedexDatei,
            out decimal vorgabeWert, out decimal beitrag, out decimal rueckgabeWert, out String meldung, String idBerechnungsdurchlauf = "");

        /// <summary>
        /// Hat die Erstellung der Zusammenfassung geklappt?
        /// </summary>
        bool TryErzeugeAktionsZusammenfassung
        (String idBerechnungsdurchlauf, BT_Geschaeftsvorgang geschaeftsvorgangMitParametern,
            out BT_BestandsaktionMelleNorteiTransferObjekt fehlerListeOutput, out BT_BestandsaktionMelleNorteiTransferObjekt angebotsListeOutput, out String meldung);

        /// <summary>
        /// Unlike the other members this returns void, so a caller gets no result from it; the row
        /// number is passed as a string.
        /// </summary>
        void TrySchreibeAktionsFehlerUndHinweis(String idBerechnungsdurchlauf, String fehlerbeschreibung, String zeilenNr, String name, String vorname);

        /// <summary>
        /// The three TryBerechneAktion overloads differ only in how many decimal results they
        /// return: beitrag alone, then beitrag and rueckgabeWert.
        /// </summary>
        bool TryBerechneAktion(BT_Geschaeftsvorgang geschaeftsvorgang, String aktionsIdentifier, out decimal beitrag, out string meldung);

        bool TryBerechneAktion(BT_Geschaeftsvorgang geschaeftsvorgang, String aktionsIdentifier, out decimal beitrag, out decimal rueckgabeWert, out string meldung);

        /// <summary>
        /// The widest overload returns the same three decimals as TryErzeugeAktionsdokumente, in
        /// the same order.
        /// </summary>
        bool TryBerechneAktion(BT_Geschaeftsvorgang geschaeftsvorgang, String aktionsIdentifier, out decimal vorgabeWert, out decimal beitrag, out decimal rueckgabeWert, out string meldung);
    }
}
