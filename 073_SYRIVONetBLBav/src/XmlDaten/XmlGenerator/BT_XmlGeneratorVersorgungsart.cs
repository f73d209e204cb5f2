using System;
using System.Collections.Generic;
using System.Xml.Linq;

using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Zendelio.Leben;


namespace SYRIVO.Net.BL.BAV.XmlDaten.XmlGenerator
{
    /// <summary>
    /// Abstrakter Knotengenerator für eine Versorgungsart
    /// </summary>
    public abstract class BT_XmlGeneratorVersorgungsart
    {
        /// <summary>
        /// Zusage, in der die Versorgung enthalten sind
        /// </summary>
        private readonly BT_Zusage zusage;

        /// <summary>
        /// Flag, ob der TALDAZA-Fall bilanzierend gelten soll
        /// </summary>
        private readonly bool istTaldazaBilanzfoermig;


        /// <summary>
        /// Gibt die Art des Versorgungsknotens an
        /// </summary>
        public abstract string Art { get; }


        #region Partner abstract


        /// <summary>
        /// Prüft, ob die Versorgung einen Wert hat. Ist dies nicht der Fall, so wird der Versorgungsknoten nicht erstellt
        /// </summary>
        public abstract bool HatVersorgungswert();

        /// <summary>
        /// Prüft, ob Prozentualer Anspruch erlaubt und auch verwendet wird.
        /// </summary>
        /// <returns></returns>
        public abstract bool IstProzentvorgabe();


        /// <summary>
        /// Prüft, ob die Attribute "gehaltsabhaengig" und "keinebewertung" erstellt werden dürfen. Dies geschieht nicht, wenn eine prozentuale Versorgung vorliegt.
        /// </summary>
        public abstract bool IstAttributGehaltsabhaengigErlaubt();

        /// <summary>
        /// Prüft, ob die Attribute "gehaltsabhaengig" und "keinebewertung" erstellt werden dürfen. Dies geschieht nicht, wenn nach der TALDAZA-Überleitung diese Ansprüche weitergeführt werden.
        /// </summary>
        public abstract bool IstAttributKeineBewertungErlaubt();


        /// <summary>
        /// Erstellt die Betragsknoten der Versorgungen
        /// </summary>
        /// <param name="istAuslagerung">Flag, ob eine Auslagerung vorliegt</param>
        /// <param name="istAltersrentner">Flag, ob der Mitarbeiter als Altersrentner eingetragen ist</param>
        /// <returns>liste mit den Betragsknoten</returns>
        public abstract List<XElement> ErstelleBetragsKnoten(bool istAuslagerung, bool istAltersrentner);


        #endregion


        /// <summary>
        /// Initialisiert innere Variablen
        /// </summary>
        /// <param name="zusage">Zusage, in der die Informationen enthalten sind</param>
        /// <param name="istTaldazaBilanzfoermig">Gibt an, ob dieser Knoten in einem TALDAZA-Nachweis genutzt wird, in dem Past Service bilanzförmig aufgeführt wird</param>
        protected BT_XmlGeneratorVersorgungsart(BT_Zusage zusage, bool istTaldazaBilanzfoermig)
        {
            // Zusage may be null. The helpers below check it before use, but the subclasses'
            // percentage and step-up paths do not.
            this.zusage = zusage;
            this.istTaldazaBilanzfoermig = istTaldazaBilanzfoermig;
        }


        /// <summary>
        /// Zusage, in der die Versorgung enthalten ist
        /// </summary>
        protected BT_Zusage Zusage { get { return this.zusage; } }


        /// <summary>
        /// Flag, ob der TALDAZA-Fall bilanzierend gelten soll
        /// </summary>
        protected bool IstTaldazaBilanzfoermig { get { return this.istTaldazaBilanzfoermig; } }


        #region Überschreibbare Methoden


        /// <summary>
        /// Erstellt ein <see cref="List{T}"/> aus <see cref="XElement">XElements</see> für Festbetrag
        /// </summary>
        /// <param name="betrag">Festbetrag</param>
        /// <returns>Die Liste mit den Inhalten</returns>
        public virtual List<XElement> ErstelleBetragsknotenFestbetrag(decimal? betrag)
        {
            List<XElement> xElementList = new List<XElement>();
            AddElementeVersorgungFestbetrag(xElementList, betrag);
            return xElementList;
        }


        /// <summary>
        /// Erstellt das Attribut gehaltsabhaengig gefergt durch Null
        /// </summary>
        /// <param name="istGehaltsabhaengig">Boolescher Wert</param>
        public XAttribute ErstelleAttributGehaltsabhaengig(bool? istGehaltsabhaengig)
        {
            // A null input is written as false, so the attribute is always present.
            return new XAttribute("gehaltsabhaengig", istGehaltsabhaengig ?? false);
        }


        /// <summary>
        /// Erstellt das Attribut keinebewertung
        /// </summary>
        public XAttribute ErstelleAttributKeineBewertung()
        {
            return new XAttribute("keinebewertung", true);
        }


        /// <summary>
        /// Erstellt das Attribut Art
        /// </summary>
        public XAttribute ErstelleAttributArt()
        {
            return new XAttribute("art", this.Art);
        }


        #endregion


        #region Allgemeine Methoden


        /// <summary>
        /// Zugriffsobjekt zum Füllen der Steigerungen in den mitzugebenden Versorgungsknoten
        /// </summary>
        /// <param name="versorgung">Die Versorgung, aus der die Steigerungsdaten gelesen werden sollen</param>
        /// <param name="hatBolz">Flag, ob Steigerungen für eine Invalide uder BOLZ-Witwe geholt werden sollen</param>
        public XElement ErstelleKnotenSteigerungen(BT_Versorgung versorgung, bool hatBolz)
        {
            // Callers must only pass benefits with a step-up; a null Steigerung throws.
            BT_Steigerung steigerung = versorgung.Steigerung;

            XElement xSteigerungList = new XElement("steigerungen");
            XElement xSteigerung = new XElement("steigerung");
            xSteigerungList.Add(xSteigerung);
            // Typen
            if (steigerung.Art == BT_ST_SteigerungArt.SteigerungInEur || steigerung.Art == BT_ST_SteigerungArt.SteigerungInProzent)
                xSteigerung.Add(new XAttribute("typ", "anw add"));
            else if (steigerung.Art == BT_ST_SteigerungArt.Feststehend)
                xSteigerung.Add(new XAttribute("typ", "anw mul"));
            // Betrag
            decimal betrag = this.BerechneSteigerungsbetrag(versorgung);
            // The value is already rounded to two decimals. For example, a base of 1000 at 2.5 %
            // gives 25.00.
            xSteigerung.Add(new XElement("betrag", betrag));
            // Betragsart
            xSteigerung.Add(new XElement("betragsart", "absolutzw"));
            // Beginn
            if (hatBolz)
            {
                // BOLZ case: the step-up starts 12 months after the promise date. No date from
                // Steigerung is used.
                xSteigerung.Add(new XElement("beginnab", "zusagedatum"));
                xSteigerung.Add(new XElement("beginn", 12));
            }
            else
            {
                XElement beginnab = new XElement("beginnab", "stichtag");
                xSteigerung.Add(beginnab);
                // Without a start date, "beginn" is left out, and the start falls back to the
                // reference date alone.
                if (steigerung.Beginn_DateTime.HasValue)
                {
                    XElement beginn = new XElement("beginn", steigerung.Beginn_DateTime.Value.ToString("dd.MM.yyyy"));
                    xSteigerung.Add(beginn);
                }
            }
            // Perido
            xSteigerung.Add(new XElement("periode", 1));
            // Anzahl
            xSteigerung.Add(new XElement("anzahl", steigerung.Anzahl));

            return xSteigerungList;
        }


        /// <summary>
        /// Prüft, ob die Versorgungsvergleichsart in der Auslagerung unter Nichtbewertung liegt
        /// </summary>
        protected bool IstAttributKeineBewertungErlaubt(BT_Zusage zusage, BT_ST_Versorgungsart versArt)
        {
            // Every link in the chain may be missing. Any missing link means the benefit type is
            // not marked as not to be valued.
            if (zusage != null && zusage.Auslagerung != null && zusage.Auslagerung.FinanzierungTaldaza != null && zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig != null
                    && zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.NichtBewertung.Contains(versArt))
                return true;

            return false;
        }


        /// <summary>
        /// Erstellt die Listenelemente für eine Festbetragsversorgung
        /// </summary>
        /// <param name="liste">Liste, der die KnotenElemente hinzugefügt werden</param>
        /// <param name="betrag">Betrag der Versorgung</param>
        protected static void AddElementeVersorgungFestbetrag(List<XElement> liste, decimal? betrag)
        {
            // A fixed amount is expressed as 100 % of the base. For example, base 300 with
            // prozentsatz 100 means 300. A null amount gives an empty element.
            liste.Add(new XElement("basis", betrag));
            // x% von 100 = festbetrag
            liste.Add(new XElement("prozentsatz", 100));
        }


        /// <summary>
        /// Erstellt die Listenelemente für eine prozentuale Versorgung
        /// </summary>
        /// <param name="liste">Liste, der die KnotenElemente hinzugefügt werden</param>
        /// <param name="betrag">Bezug in prozent</param>
        /// <param name="bezug">Bezugsart (alter, invalide, alterinvadile, alterwitwe, invaliwitwe)</param>
        protected static void AddElementeVersorgungProzent(List<XElement> liste, decimal? betrag, string bezug)
        {
            // The percentage is written unchanged, for example 60 means 60 % of the reference
            // named in "bezug".
            liste.Add(new XElement("prozentsatz", betrag));
            liste.Add(new XElement("bezug", bezug));
        }


        /// <summary>
        /// Prüft, ob eine individuelle Berechnung des Past Service besteht
        /// </summary>
        protected bool IstPastServiceIndividuell()
        {
            if (this.Zusage != null && this.Zusage.Auslagerung != null && this.Zusage.Auslagerung.PastService != null)
            {
                // Only the individual-amount method counts. Other past-service methods fall back
                // to the regular amounts.
                if (this.Zusage.Auslagerung.PastService.Berechnungsmethode == BT_ST_BerechnungsmethodePastService.Individuell)
                    return true;
            }

            return false;
        }


        /// <summary>
        /// Gibt den Betrag des Past Service an. Nur möglich, wenn auch eine individuelle Berechnung vorliegt <see cref="IstPastServiceIndividuell()"/>.
        /// </summary>
        /// <returns>Betrag des Past Services</returns>
        protected decimal GetPastServiceBetrag<T>() where T : BT_Versorgung, new()
        {
            // If the past-service data or the benefit inside it is missing, or the amount is null,
            // 0 is returned.
            decimal betrag = 0;
            if (this.Zusage != null && this.Zusage.Auslagerung != null && this.Zusage.Auslagerung.PastService != null)
            {
                T versorgungIV = this.Zusage.Auslagerung.PastService.GetVersorgung<T>(false);
                if (versorgungIV != null)
                    betrag = versorgungIV.Betrag ?? decimal.Zero;
            }

            return betrag;
        }


        /// <summary>
        /// Liest aus Versorgung und Zusage die Daten aus und berechnet den Steigerungsbetrag, wenn es sich um einen mit Grundbetrag zu verrechnendem handelt
        /// </summary>
        /// <param name="versorgung">Die Versorgung, aus der die Steigerungsbeträge abgefragt werden sollen</param>
        private decimal BerechneSteigerungsbetrag(BT_Versorgung versorgung)
        {
            int hundert = 100;
            decimal? berechneterBetrag = null;
            // A percentage step-up is applied to the base from GetSteigerungsbasis. For example,
            // base 1200 at Wert 3 gives 36. Other kinds use Wert directly as an amount.
            if (versorgung.Steigerung.Art == BT_ST_SteigerungArt.SteigerungInProzent)
            {
                decimal? wert = new BavBasis.BT_VersorgungFunktionen(this.Zusage).GetSteigerungsbasis(versorgung);
                decimal? steigerungsbetrag = versorgung.Steigerung.Wert;

                decimal? betrag = wert * steigerungsbetrag;
                decimal desigetVon100 = hundert;
                berechneterBetrag = betrag / desigetVon100;
            }
            else
            {
                berechneterBetrag = versorgung.Steigerung.Wert;
            }

            // A null base or Wert yields 0. MidpointRounding.ToEven applies, so 0.125 becomes
            // 0.12.
            return Math.Round(berechneterBetrag ?? decimal.Zero, 2);
        }

        #endregion
    }
}
