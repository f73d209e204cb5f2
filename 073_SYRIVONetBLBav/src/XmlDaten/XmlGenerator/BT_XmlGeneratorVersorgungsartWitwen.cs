using System.Collections.Generic;
using System.Xml.Linq;

using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Analyse;


namespace SYRIVO.Net.BL.BAV.XmlDaten.XmlGenerator
{
    /// <summary>
    /// Surviving-spouse generator; the node type is "hinterbliebene" and the variant is always
    /// "ehegatte".
    /// </summary>
    public class BT_XmlGeneratorVersorgungsartWitwen : BT_XmlGeneratorVersorgungsart
    {
        /// <summary>
        /// wird im Konstruktor gesetzt, gecastet
        /// </summary>
        private readonly BT_WitwenVersorgung witwenVersorgung;


        /// <summary>
        /// Initialisiert innere Variablen
        /// </summary>
        /// <param name="versorgung">Versorgung, deren Betrag an Partner übergeben werden soll</param>
        /// <param name="zusage">Zusage, in der die Informationen enthalten sind</param>
        /// <param name="istTaldazaBilanzfoermig">Gibt an, ob dieser Knoten in einem TALDAZA-Nachweis genutzt wird, in dem Past Service bilanzförmig aufgeführt wird</param>
        public BT_XmlGeneratorVersorgungsartWitwen(BT_Versorgung versorgung, BT_Zusage zusage, bool istTaldazaBilanzfoermig)
            : base(zusage, istTaldazaBilanzfoermig)
        {
            // The cast yields null if a different benefit type is passed. Every later member then
            // fails with a NullReferenceException.
            witwenVersorgung = versorgung as BT_WitwenVersorgung;
        }


        /// <summary>
        /// Gibt die Art des Versorgungsknotens an
        /// </summary>
        public override string Art { get { return "hinterbliebene"; } }


        /// <summary>
        /// Zugriffsobjekt zu den individuellen Inhalten der Versorgung Witwen
        /// </summary>
        private BT_WitwenVersorgung Witwenversorgung { get { return this.witwenVersorgung; } }



        #region Partner abstract


        /// <summary>
        /// Prüft, ob die Versorgung einen Wert hat. Ist dies nicht der Fall, so wird der Versorgungsknoten nicht erstellt
        /// </summary>
        public override bool HatVersorgungswert()
        {
            // Null Betrag or Prozentsatz compare as false, so a benefit with both unset produces
            // no node.
            return this.Witwenversorgung.Betrag > 0 || this.Witwenversorgung.Prozentsatz > 0;
        }


        /// <summary>
        /// Prüft, ob Prozentualer Anspruch erlaubt und auch verwendet wird.
        /// </summary>
        /// <returns></returns>
        public override bool IstProzentvorgabe()
        {
            // A percentage above zero takes precedence over any fixed amount in
            // ErstelleBetragsKnoten.
            return this.Witwenversorgung.Prozentsatz > 0;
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
            // Überprüfung ob in der Auslagerung Versorgungsart Witwe in der Aufzählung NichtBewertung ist
            if (this.IstAttributKeineBewertungErlaubt(this.Zusage, BT_ST_Versorgungsart.Tod)
                || (this.IstTaldazaBilanzfoermig && this.Zusage != null && this.Zusage.Auslagerung != null && !this.Zusage.Auslagerung.HatUebertragungPsWitwenTaldaza()))
            {
                // True if the surviving-spouse type is listed under NichtBewertung. It is also
                // true when, in the balance-sheet TALDAZA case, the outsourcing does not transfer past
                // service for surviving spouses.
                return true;
            }
            return false;
        }


        /// <summary>
        /// Erstellt die Betragsknoten der Versorgungen für Partner-Versorgungen
        /// </summary>
        /// <param name="istAuslagerung">Flag, ob eine Auslagerung vorliegt</param>
        /// <param name="istAltersrentner">Flag, ob der Mitarbeiter als Altersrentner eingetragen ist</param>
        /// <returns>liste mit den Betragsknoten</returns>
        public override List<XElement> ErstelleBetragsKnoten(bool istAuslagerung, bool istAltersrentner)
        {
            List<XElement> xElementList = new List<XElement>();
            // <variante> hier fest auf ehegatte beschränkt
            xElementList.Add(new XElement("variante", "ehegatte"));

            // Individual past service takes precedence over both a percentage and a fixed amount.
            if (this.IstTaldazaBilanzfoermig && this.IstPastServiceIndividuell())
            {
                decimal pastServiceBetrag = this.GetPastServiceBetrag<BT_WitwenVersorgung>();
                AddElementeVersorgungFestbetrag(xElementList, pastServiceBetrag);
            }
            else if (this.IstProzentvorgabe())
            {
                // A percentage spouse benefit depends on the disability benefit. A step-up on
                // either one forces a fixed base amount, because a percentage reference cannot
                // carry the increase.
                BT_InvalidenVersorgung invalidenVersorgung = this.Zusage.GetVersorgung<BT_InvalidenVersorgung>(false);
                // überprüfung, ob die Invalidenversorgung oder die Witwenversorgung eine Steigerung hat,
                // wenn dann wird der Betrag aus dem Grundbetrag erstellt
                if ((invalidenVersorgung != null && invalidenVersorgung.Steigerung != null) || this.Witwenversorgung.Steigerung != null)
                {
                    // GetGrundbetrag converts the percentage into an amount; the result may be
                    // null, which is written as an empty "basis".
                    decimal? grundbetrag = new BavBasis.BT_VersorgungFunktionen(this.Zusage).GetGrundbetrag(this.Witwenversorgung);
                    AddElementeVersorgungFestbetrag(xElementList, grundbetrag);
                }
                else
                {
                    // Non-short-circuit OR; both flags are plain bools, so the result equals ||.
                    // With outsourcing or an old-age pensioner, the reference is only the old-age
                    // benefit.
                    string bezugsart = istAuslagerung | istAltersrentner ? "alter" : "alterinvalide";
                    AddElementeVersorgungProzent(xElementList, this.Witwenversorgung.Prozentsatz, bezugsart);
                }
            }
            else
            {
                // A null Betrag is passed through and produces an empty "basis" element.
                AddElementeVersorgungFestbetrag(xElementList, this.Witwenversorgung.Betrag);
            }

            return xElementList;
        }
        #endregion
    }
}
