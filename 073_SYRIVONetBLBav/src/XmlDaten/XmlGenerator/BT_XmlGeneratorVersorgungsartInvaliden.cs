using System.Collections.Generic;
using System.Xml.Linq;

using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Analyse;


namespace SYRIVO.Net.BL.BAV.XmlDaten.XmlGenerator
{
    /// <summary>
    /// Disability generator; the node type is "invalide". The variant reflects whether the pension
    /// is lifelong.
    /// </summary>
    public class BT_XmlGeneratorVersorgungsartInvaliden : BT_XmlGeneratorVersorgungsart
    {
        /// <summary>
        /// wird im Konstruktor gesetzt, gecastet
        /// </summary>
        private readonly BT_InvalidenVersorgung invalidenVersorgung;


        /// <summary>
        /// Initialisiert innere Variablen
        /// </summary>
        /// <param name="versorgung">Versorgung, deren Betrag an Partner übergeben werden soll</param>
        /// <param name="zusage">Zusage, in der die Informationen enthalten sind</param>
        /// <param name="istTaldazaBilanzfoermig">Gibt an, ob dieser Knoten in einem TALDAZA-Nachweis genutzt wird, in dem Past Service bilanzförmig aufgeführt wird</param>
        public BT_XmlGeneratorVersorgungsartInvaliden(BT_Versorgung versorgung, BT_Zusage zusage, bool istTaldazaBilanzfoermig)
            : base(zusage, istTaldazaBilanzfoermig)
        {
            // The cast yields null for another benefit type. All later members then throw.
            this.invalidenVersorgung = versorgung as BT_InvalidenVersorgung;
        }


        /// <summary>
        /// Gibt die Art des Versorgungsknotens an
        /// </summary>
        public override string Art { get { return "invalide"; } }


        /// <summary>
        /// Zugriffsobjekt zu den individuellen Inhalten der Versorgung Invaliden
        /// </summary>
        private BT_InvalidenVersorgung InvalidenVersorgung { get { return this.invalidenVersorgung; } }


        #region Partner Abstract
        /// <summary>
        /// Prüft, ob die Versorgung einen Wert hat. Ist dies nicht der Fall, so wird der Versorgungsknoten nicht erstellt
        /// </summary>
        public override bool HatVersorgungswert()
        {
            // Null values compare as false, so a benefit with neither an amount nor a percentage
            // produces no node.
            return this.InvalidenVersorgung.Betrag > 0 || this.InvalidenVersorgung.Prozentsatz > 0;
        }


        /// <summary>
        /// Prüft, ob Prozentualer Anspruch erlaubt und auch verwendet wird.
        /// </summary>
        public override bool IstProzentvorgabe()
        {
            // A percentage above zero takes precedence over the fixed amount when the amounts are
            // built.
            return this.InvalidenVersorgung.Prozentsatz > 0;
        }


        /// <summary>
        /// Prüft, ob die Attribute "gehaltsabhaengig" und "keinebewertung" erstellt werden dürfen. Dies geschieht nicht, wenn eine prozentuale Versorgung vorliegt.
        /// </summary>
        public override bool IstAttributGehaltsabhaengigErlaubt()
        {
            return !this.IstProzentvorgabe();
        }

        /// <summary>
        /// Prüft, ob die Attribute "gehaltsabhaengig" und "keinebewertung" erstellt werden dürfen. Dies geschieht nicht, wenn nach der TALDAZA-Überleitung diese Ansprüche weitergeführt werden.
        /// </summary>
        public override bool IstAttributKeineBewertungErlaubt()
        {
            // Überprüfung ob in der Auslagerung Versorgungsart Invalide in der Aufzählung NichtBewertung ist
            if (this.IstAttributKeineBewertungErlaubt(this.Zusage, BT_ST_Versorgungsart.Berufsunfaehigkeit)
                || (this.IstTaldazaBilanzfoermig && this.Zusage != null && this.Zusage.Auslagerung != null && !this.Zusage.Auslagerung.HatUebertragungPsInvalidenTaldaza()))
            {
                // True if the disability type is listed under NichtBewertung. It is also true in
                // the balance-sheet TALDAZA case without past-service transfer for disability.
                return true;
            }
            return false;
        }


        /// <summary>
        /// Erstellt die Betragsknoten der Versorgungen für Invaliden-Versorgungen
        /// </summary>
        /// <param name="istAuslagerung">Flag, ob eine Auslagerung vorliegt</param>
        /// <param name="istAltersrentner">Flag, ob der Mitarbeiter als Altersrentner eingetragen ist</param>
        /// <returns>liste mit den Betragsknoten</returns>
        public override List<XElement> ErstelleBetragsKnoten(bool istAuslagerung, bool istAltersrentner)
        {
            List<XElement> xElementList = new List<XElement>();

            // variante
            if (this.InvalidenVersorgung.Lebenslang == false)
            {
                xElementList.Add(new XElement("variante", "abgekuerztmit"));
            }
            else if (this.InvalidenVersorgung.Lebenslang == true)
            {
                xElementList.Add(new XElement("variante", "lebenslang"));
            }
            else
            {
                xElementList.Add(new XElement("variante", "abgekuerztohne"));
            }

            // Individual past service takes precedence over both a percentage and a fixed amount.
            if (this.IstTaldazaBilanzfoermig && this.IstPastServiceIndividuell())
            {
                decimal pastServiceBetrag = this.GetPastServiceBetrag<BT_InvalidenVersorgung>();
                AddElementeVersorgungFestbetrag(xElementList, pastServiceBetrag);
            }
            else if (this.IstProzentvorgabe())
            {
                // With a step-up, the percentage is converted into a base amount, so the increase
                // applies to a fixed figure.
                if (this.InvalidenVersorgung.Steigerung != null)
                {
                    decimal? grundbetrag = new BavBasis.BT_VersorgungFunktionen(this.Zusage).GetGrundbetrag(this.InvalidenVersorgung);
                    AddElementeVersorgungFestbetrag(xElementList, grundbetrag);
                }
                else
                {
                    // The disability percentage always refers to the old-age benefit.
                    AddElementeVersorgungProzent(xElementList, this.InvalidenVersorgung.Prozentsatz, "alter");
                }
            }
            else
            {
                // A null amount is passed through and produces an empty "basis" element.
                AddElementeVersorgungFestbetrag(xElementList, this.InvalidenVersorgung.Betrag);
            }
            return xElementList;
        }
        #endregion
    }
}
