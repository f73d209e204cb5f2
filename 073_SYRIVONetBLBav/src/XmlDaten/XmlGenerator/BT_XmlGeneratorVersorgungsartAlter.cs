using System.Collections.Generic;
using System.Xml.Linq;

using SYRIVO.Net.DM.Zendelio.Leben;


namespace SYRIVO.Net.BL.BAV.XmlDaten.XmlGenerator
{
    /// <summary>
    /// Old-age generator; it always writes a fixed amount, never a percentage.
    /// </summary>
    public class BT_XmlGeneratorVersorgungsartAlter : BT_XmlGeneratorVersorgungsart
    {
        /// <summary>
        /// wird im Konstruktor gesetzt, gecastet
        /// </summary>
        private readonly BT_AltersVersorgung versorgung;


        /// <summary>
        /// Initialisiert innere Variablen
        /// </summary>
        /// <param name="versorgung">Versorgung, deren Betrag an Partner übergeben werden soll</param>
        /// <param name="zusage">Zusage, in der die Informationen enthalten sind</param>
        /// <param name="istTaldazaBilanzfoermig">Gibt an, ob dieser Knoten in einem TALDAZA-Nachweis genutzt wird, in dem Past Service bilanzförmig aufgeführt wird</param>
        public BT_XmlGeneratorVersorgungsartAlter(BT_Versorgung versorgung, BT_Zusage zusage, bool istTaldazaBilanzfoermig)
            : base(zusage, istTaldazaBilanzfoermig)
        {
            // The cast yields null for another benefit type. HatVersorgungswert and
            // ErstelleBetragsKnoten would then throw.
            this.versorgung = versorgung as BT_AltersVersorgung;
        }


        /// <summary>
        /// Gibt die Art des Versorgungsknotens an
        /// </summary>
        public override string Art { get { return "alter"; } }


        #region Abstract Partner


        /// <summary>
        /// Prüft, ob die Versorgung einen Wert hat. Ist dies nicht der Fall, so wird der Versorgungsknoten nicht erstellt
        /// </summary>
        public override bool HatVersorgungswert()
        {
            // Only the amount counts, so a null or zero amount suppresses the node.
            return this.versorgung.Betrag > 0;
        }


        /// <summary>
        /// Prüft, ob Prozentualer Anspruch erlaubt und auch verwendet wird.
        /// </summary>
        public override bool IstProzentvorgabe()
        {
            // Old-age benefits are never percentage-based, so the percentage branches in the base
            // class do not apply.
            return false;
        }


        /// <summary>
        /// Prüft, ob die Attribute "gehaltsabhaengig" und "keinebewertung" erstellt werden dürfen. Dies geschieht nicht, wenn eine prozentuale Versorgung vorliegt.
        /// </summary>
        public override bool IstAttributGehaltsabhaengigErlaubt()
        {
            // Always allowed because there is no percentage case.
            return true;
        }


        /// <summary>
        /// Prüft, ob die Attribute "gehaltsabhaengig" und "keinebewertung" erstellt werden dürfen. Dies geschieht nicht, wenn nach der TALDAZA-Überleitung diese Ansprüche weitergeführt werden.
        /// </summary>
        public override bool IstAttributKeineBewertungErlaubt()
        {
            // This covers only the balance-sheet TALDAZA case with missing past-service transfer.
            // Unlike the other types, the NichtBewertung list is not consulted here.
            if (this.IstTaldazaBilanzfoermig && this.Zusage != null && this.Zusage.Auslagerung != null && !this.Zusage.Auslagerung.HatUebertragungPsAlterTaldaza())
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Erstellt die Betragsknoten der Versorgungen für Alters-Versorgungen
        /// </summary>
        /// <param name="istAuslagerung">Flag, ob eine Auslagerung vorliegt</param>
        /// <param name="istAltersrentner">Flag, ob der Mitarbeiter als Altersrentner eingetragen ist</param>
        /// <returns>liste mit den Betragsknoten</returns>
        public override List<XElement> ErstelleBetragsKnoten(bool istAuslagerung, bool istAltersrentner)
        {
            decimal betrag = 0;
            if (this.IstTaldazaBilanzfoermig && this.IstPastServiceIndividuell())
            {
                // In the balance-sheet TALDAZA case with individual past service, the past-service
                // amount replaces the regular amount.
                betrag = this.GetPastServiceBetrag<BT_AltersVersorgung>();
            }
            else
            {
                // A null amount is written as 0, not as an empty element.
                betrag = this.versorgung.Betrag ?? decimal.Zero;
            }
            List<XElement> xElementList = new List<XElement>();
            AddElementeVersorgungFestbetrag(xElementList, betrag);
            return xElementList;
        }
        #endregion
    }
}
