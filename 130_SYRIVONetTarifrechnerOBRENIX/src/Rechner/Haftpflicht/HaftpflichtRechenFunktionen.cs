namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht
{
    using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
    using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

    /// <summary>
    /// Tabellenzugriffe der Haftpflicht-Rechner. Jede Methode setzt die ElementId (und wo nötig die
    /// Untergruppe) auf den übergebenen Zugriffsdaten und ruft dann das Standardrechenmodul auf.
    /// Grundbeiträge stehen je Produkt unter ElementId 1001000 (das Beitragsset unterscheidet die
    /// Produkte), Deckungserweiterungen und Zu-/Abschläge ab 5001000.
    /// Nachlässe, Zahlweg und Zahlweise kommen aus den <see cref="AllgemeineRechenfunktionen"/>.
    /// </summary>
    internal class HaftpflichtRechenFunktionen : AllgemeineRechenfunktionen
    {
        #region ElementIds

        private const int ELEMENT_ID_GRUNDBEITRAG = 1001000;
        private const int ELEMENT_ID_FORDERUNGSAUSFALL = 5001000;
        private const int ELEMENT_ID_KOMFORTPLUS = 5002000;
        private const int ELEMENT_ID_SCHLÜSSELVERLUST = 5003000;
        private const int ELEMENT_ID_SCHLÜSSELVERLUST_DIENST = 5004000;
        private const int ELEMENT_ID_DIENSTHAFTPFLICHT_PARTNER = 5005000;
        private const int ELEMENT_ID_REITBETEILIGUNG = 5006000;
        private const int ELEMENT_ID_MENGENNACHLASS = 5007000;
        private const int ELEMENT_ID_ZUSCHLAG_HAUSHALTSGRÖSSE = 5008000;
        private const int ELEMENT_ID_SCHLÜSSELVERLUST_EHRENAMT_FA = 5009000;
        private const int ELEMENT_ID_SCHLÜSSELVERLUST_BERUF_FA = 5010000;

        #endregion ElementIds

        #region Grundbeiträge

        internal Zwischenergebnis BerechneGrundbeitragPrivatHaftpflicht(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            return BerechneGrundbeitrag(datenFürBeitragstabellenZugriff, rundungsart);
        }

        internal Zwischenergebnis BerechneGrundbeitragHundeHaftpflicht(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            return BerechneGrundbeitrag(datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Grundbeitrag für ein Pferd; der Aufrufer multipliziert mit der Anzahl der Pferde.
        /// </summary>
        internal Zwischenergebnis BerechneGrundbeitragPferdeHaftpflicht(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            return BerechneGrundbeitrag(datenFürBeitragstabellenZugriff, rundungsart);
        }

        internal Zwischenergebnis BerechneGrundbeitragDienstHaftpflicht(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            return BerechneGrundbeitrag(datenFürBeitragstabellenZugriff, rundungsart);
        }

        #endregion Grundbeiträge

        #region Zu- und Abschläge

        /// <summary>
        /// Zu- oder Abschlag für den gewählten Selbstbehalt auf die Zwischensumme; die ElementId
        /// liefert die Selbstbehalt-Fabrik.
        /// </summary>
        internal Zwischenergebnis BerechneAbschlagSelbstbehalt(decimal zwischensumme, IElementIdFabrik selbstbehaltElementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = selbstbehaltElementIdFabrik.BestimmeElementId();
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Zuschlag für die Haushaltsgröße in der Privathaftpflicht, bezogen auf die Zwischensumme.
        /// </summary>
        internal Zwischenergebnis BerechneZuschlagHaushaltsgrößePHV(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = ELEMENT_ID_ZUSCHLAG_HAUSHALTSGRÖSSE;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Nachlass für mehrere versicherte Pferde, bezogen auf die Zwischensumme (der Satz ist in der
        /// Tabelle negativ hinterlegt).
        /// </summary>
        internal Zwischenergebnis BerechneMengenNachlass(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = ELEMENT_ID_MENGENNACHLASS;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragstabellenZugriff, rundungsart);
        }

        #endregion Zu- und Abschläge

        #region Deckungserweiterungen

        /// <summary>
        /// Die Deckungserweiterungen der Privathaftpflicht bemessen sich am Grundbeitrag nach
        /// Selbstbehalt und werden zur Zwischensumme addiert.
        /// </summary>
        internal Zwischenergebnis BerechneDeckungserweiterungForderungsausfall(decimal zwischensumme, decimal grundbeitragNachSelbstbehalt, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = ELEMENT_ID_FORDERUNGSAUSFALL;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, grundbeitragNachSelbstbehalt, datenFürBeitragstabellenZugriff, rundungsart);
        }

        internal Zwischenergebnis BerechneDeckungserweiterungKomfortPlus(decimal zwischensumme, decimal grundbeitragNachSelbstbehalt, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = ELEMENT_ID_KOMFORTPLUS;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, grundbeitragNachSelbstbehalt, datenFürBeitragstabellenZugriff, rundungsart);
        }

        internal Zwischenergebnis BerechneDeckungserweiterungSchlüsselverlust(decimal zwischensumme, decimal grundbeitragNachSelbstbehalt, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = ELEMENT_ID_SCHLÜSSELVERLUST;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, grundbeitragNachSelbstbehalt, datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Die folgenden Erweiterungen haben einen festen Eurobetrag, der zur Zwischensumme addiert wird.
        /// </summary>
        internal Zwischenergebnis BerechneDeckungserweiterungSchlüsselverlustDienst(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = ELEMENT_ID_SCHLÜSSELVERLUST_DIENST;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff, zwischensumme, rundungsart);
        }

        internal Zwischenergebnis BerechneDeckungserweiterungDienstHaftpflichtPartner(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = ELEMENT_ID_DIENSTHAFTPFLICHT_PARTNER;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff, zwischensumme, rundungsart);
        }

        /// <summary>
        /// Die ElementId der Ausrüstung des Arbeitgebers hängt von der Variante ab und kommt aus der Fabrik.
        /// </summary>
        internal Zwischenergebnis BerechneDeckungserweiterungAusrüstungDesArbeitgebers(decimal zwischensumme, IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = elementIdFabrik.BestimmeElementId();
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff, zwischensumme, rundungsart);
        }

        internal Zwischenergebnis BerechneDeckungserweiterungReitbeteiligung(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = ELEMENT_ID_REITBETEILIGUNG;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff, zwischensumme, rundungsart);
        }

        #endregion Deckungserweiterungen

        #region Familienschutz (FA-Tablet)

        /// <summary>
        /// Grundbeitrag der FA-Haftpflicht; die ElementId liefert die Fabrik. Der Betrag wird auf die
        /// gegebene Schrittweite (z.B. 0,10 €) aufgerundet.
        /// </summary>
        internal Zwischenergebnis BerechneHaftpflichtFA(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, IElementIdFabrik elementIdFabrik, decimal schrittweite)
        {
            datenFürBeitragstabellenZugriff.ElementId = elementIdFabrik.BestimmeElementId();
            Zwischenergebnis ergebnis = standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff, 0, ERundungsart.NichtRunden);
            ergebnis.Ergebnis = StandardRechenmodul.RundeGemäßRundungsart(ergebnis.Ergebnis, schrittweite, ERundungsart.AufGegebeneSchrittweiteAufrunden);
            return ergebnis;
        }

        /// <summary>
        /// FA-Hundehaftpflicht: Beitrag je Hund aus der Tabelle mal Anzahl der Hunde, auf die
        /// Schrittweite aufgerundet. Beispiel: 5,55 € je Hund, 2 Hunde, Schrittweite 0,10 ergibt 11,10 €.
        /// </summary>
        internal Zwischenergebnis BerechneHundehaftpflichtFA(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, int anzahlHunde, decimal schrittweite)
        {
            datenFürBeitragstabellenZugriff.ElementId = ELEMENT_ID_GRUNDBEITRAG;
            return BerechneBeitragJeAnzahl(0, anzahlHunde, datenFürBeitragstabellenZugriff, schrittweite);
        }

        /// <summary>
        /// FA-Schlüsselverlust Ehrenamt: Beitrag je kostenpflichtiger Person (Untergruppe nach Dauer)
        /// zur Zwischensumme addiert.
        /// </summary>
        internal Zwischenergebnis BerechnePHVSchlüsselverlustEhrenamtFA(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, int untergruppe, decimal zwischensumme, int anzahlPersonen)
        {
            datenFürBeitragstabellenZugriff.ElementId = ELEMENT_ID_SCHLÜSSELVERLUST_EHRENAMT_FA;
            datenFürBeitragstabellenZugriff.Untergruppe = untergruppe;
            return BerechneBeitragJeAnzahl(zwischensumme, anzahlPersonen, datenFürBeitragstabellenZugriff, 0);
        }

        internal Zwischenergebnis BerechnePHVSchlüsselverlustBerufFA(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, int untergruppe, decimal zwischensumme, int anzahlPersonen)
        {
            datenFürBeitragstabellenZugriff.ElementId = ELEMENT_ID_SCHLÜSSELVERLUST_BERUF_FA;
            datenFürBeitragstabellenZugriff.Untergruppe = untergruppe;
            return BerechneBeitragJeAnzahl(zwischensumme, anzahlPersonen, datenFürBeitragstabellenZugriff, 0);
        }

        #endregion Familienschutz (FA-Tablet)

        #region Private Methoden

        private Zwischenergebnis BerechneGrundbeitrag(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart)
        {
            datenFürBeitragstabellenZugriff.ElementId = ELEMENT_ID_GRUNDBEITRAG;
            // Der Grundbeitrag ist der erste Schritt und baut auf keiner Zwischensumme auf.
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff, 0, rundungsart);
        }

        /// <summary>
        /// Eurosatz der Tabelle mal Anzahl, zur Zwischensumme addiert. Eine Schrittweite größer 0 rundet
        /// den Anteil auf diese Schrittweite auf, sonst wird kaufmännisch auf zwei Stellen gerundet.
        /// </summary>
        private Zwischenergebnis BerechneBeitragJeAnzahl(decimal zwischensumme, int anzahl, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, decimal schrittweite)
        {
            DatenAusBeitragstabelle datenAusTabelle = standardRechenModul.LeseDatenAusDatenbank(datenFürBeitragstabellenZugriff);
            decimal anteil = datenAusTabelle.BeitragssatzEuro * anzahl;
            anteil = schrittweite > 0
                ? StandardRechenmodul.RundeGemäßRundungsart(anteil, schrittweite, ERundungsart.AufGegebeneSchrittweiteAufrunden)
                : StandardRechenmodul.RundeGemäßRundungsart(anteil, ERundungsart.KaufmännischAufZweiStellenRunden);

            Zwischenergebnis ergebnis = new Zwischenergebnis(datenAusTabelle);
            ergebnis.Typ = EZwischenergebnistyp.EuroMultiplikation;
            ergebnis.BasisZurProzentwertermittlung = anzahl;
            ergebnis.BasisAddition = zwischensumme;
            ergebnis.Ergebnis = zwischensumme + anteil;
            return ergebnis;
        }

        #endregion Private Methoden
    }
}
