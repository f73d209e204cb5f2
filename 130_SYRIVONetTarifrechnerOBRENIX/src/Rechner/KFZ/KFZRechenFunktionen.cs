using System;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ
{
    ///<summary>
    ///  Enthält alle Funktionen die im Rechner benutzt werden
    ///</summary>
    class KFZRechenFunktionen : AllgemeineRechenfunktionen
    {
        #region Ermittlung Zwischensummen (keine Beitragsberechnungen)

        //es gibt zur Zeit keine Anpassung am Tarif

        #endregion Ermittlung Zwischensummen (keine Beitragsberechnungen)

        #region Berechnung Zwischenergebnisse

        /// <summary>
        /// Berechne Änderung der Summe um faktorBeitragssatz %
        /// </summary>
        internal static Zwischenergebnis BerechneAnpassungNachFaktorBeitragssatz(decimal zwischensumme, decimal faktorBeitragssatz)
        {
            // The sum is changed by the given percentage and rounded commercially to two places;
            // only the step label is set here.
            Zwischenergebnis übergabe = StandardRechenmodul.BerechneÄnderungDerSummeAufProzentwert(zwischensumme, faktorBeitragssatz, ERundungsart.KaufmännischAufZweiStellenRunden);
            übergabe.Text = KFZRechenFunktionsNamen.FaktorBeitragssatz;
            return übergabe;
        }

        /// <summary>
        /// Bestimmt den Faktor des Saisonkennzeichens und fügt diesen als neuen Rechenschritt hinzu
        /// </summary>
        internal static Zwischenergebnis BerechneFaktorSaisonKennzeichen(decimal zwischenSumme, IFaktorFabrik faktorFabrik)
        {
            Zwischenergebnis übergabe = new Zwischenergebnis()
            {
                Text = KFZRechenFunktionsNamen.FaktorSaisonkennzeichen,
                BasisAddition = zwischenSumme,
                BasisZurProzentwertermittlung = zwischenSumme,
                Prozentwert = faktorFabrik.BestimmeFaktor() * 100,
                Typ = EZwischenergebnistyp.VeränderungAufProzentwert,
            };
            // The factor was multiplied by 100 for display and is divided back here, so the result
            // is the whole sum scaled by the factor, not a change added to it. Example: factor
            // 0.75 on 400 gives Prozentwert 75 and a result of 300.
            übergabe.Ergebnis = übergabe.Prozentwert / 100 * zwischenSumme;
            // Rounded down rather than commercially, so a seasonal plate never raises the amount
            // by rounding.
            übergabe.Ergebnis = StandardRechenmodul.RundeGemäßRundungsart(übergabe.Ergebnis, ERundungsart.Abrunden);
            return übergabe;
        }

        #region Zuschläge

        /// <summary>
        /// Beitrag  MAID Abschlag
        /// </summary>
        /// <returns>Berechnungsergebnis</returns>
        internal static Zwischenergebnis BerechneMAIDAbschlag(decimal grundBeitragZurWertbestimmung, decimal zwischenSumme, decimal prozentSatz)
        {
            // The percentage is taken from the base premium, while the result is applied to the
            // running sum.
            var übergabe = StandardRechenmodul.BerechneZuAbschlagAufProzentbasis(grundBeitragZurWertbestimmung, zwischenSumme, prozentSatz, ERundungsart.KaufmännischAufZweiStellenRunden);
            übergabe.Text = KFZRechenFunktionsNamen.AbschlagMAID;
            return übergabe;
        }

        /// <summary>
        /// Manueller Zuschlag Erweiterter Auslandsschutz (Kasko)
        /// </summary>
        internal static Zwischenergebnis BerechneManuellenZuschlagGAPDeckung(decimal zwischenSummeZurAddition, decimal zwischensummeZurProzentsatzErmittung, decimal prozentSatz, ERundungsart rundungsArt= ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            // The base for the percentage and the sum it is added to are passed in this order to
            // the shared routine, the reverse of the parameter order of this method.
            var übergabe = StandardRechenmodul.BerechneZuAbschlagAufProzentbasis(zwischensummeZurProzentsatzErmittung, zwischenSummeZurAddition, prozentSatz, rundungsArt);
            übergabe.Text = KFZRechenFunktionsNamen.GAPDeckung;
            return übergabe;
        }

        ///<summary> Manueller Abschlag: Mehr-Vertrags-Nachlass</summary>
        internal static Zwischenergebnis BerechneMehrVertragsNachlass(decimal zwischensumme, IMaximalbeitragFabrik maximalBeitragsFabrik, decimal prozentSatzMehrVertragsNachlass)
        {
            // The cap is read before the percentage is applied so it can replace the computed
            // discount below; a cap of zero turns any non-zero discount into a zero discount.
            decimal höchstNachlass = maximalBeitragsFabrik.BestimmeMaximalbeitrag();
            // The discount is rounded down before it is compared with the cap, so the comparison
            // uses the same amount that would otherwise be booked.
            var übergabe = StandardRechenmodul.BerechneZuAbschlagAufProzentbasis(zwischensumme, prozentSatzMehrVertragsNachlass, ERundungsart.Abrunden);

            #region Abfrage nach Obergrenze

            // Math.Abs is used because a discount arrives as a negative change; comparing the raw
            // value against a positive cap would never trigger.
            if (Math.Abs(übergabe.ÄnderungInEuro) > höchstNachlass)
            {
                übergabe.Promillewert = 0;
                übergabe.Prozentwert = 0;
                // When the percentage discount exceeds the cap, the step is rewritten as a fixed
                // euro discount of exactly the cap; the percentage is dropped so the step is no
                // longer shown as a percentage change. Example: sum 800, 10 % gives 80, cap 50, so
                // the result becomes 750 and the Euro value 50.
                übergabe.Eurowert = höchstNachlass;
                übergabe.Ergebnis = zwischensumme - höchstNachlass;
                übergabe.Typ = EZwischenergebnistyp.ZuAbschlagÜberFreienEurowert;
            }
            #endregion

            übergabe.Text = KFZRechenFunktionsNamen.AbschlagMehrVertragsNachlass;
            return übergabe;
        }

        ///<summary>
        ///Manueller Zuschlag für Sonderausstattung
        ///</summary>
        ///<param name="zwischensummeZurAddition">Zwischensumme zur Addition des Zuschlags</param>
        ///<param name="wertZurAbschlagsErmittlung">
        ///Wert der mit dem Zuschlagssatz zur Ermittlung des (fonktischen) Zuschlags multipliziert wird
        ///</param>
        ///<param name="fahrzeugNeuwert"></param>
        ///<param name="summeDerZuschlagspflichtigenSonderausstattung"></param>
        internal static Zwischenergebnis BerechneZuschlagSonderausstattung(decimal zwischensummeZurAddition,
                                decimal wertZurAbschlagsErmittlung,
                                decimal summeDerZuschlagspflichtigenSonderausstattung,
                                int fahrzeugNeuwert)
        {
            // The surcharge rate is the share of chargeable special equipment in the new value, as
            // a percentage. Example: 3,000 of equipment on a vehicle worth 30,000 gives 10 %. A
            // new value of 0 throws a DivideByZeroException because the division is in decimal.
            var übergabe = StandardRechenmodul.BerechneZuAbschlagAufProzentbasis(wertZurAbschlagsErmittlung, //zwischenSumme
                                zwischensummeZurAddition, //Zwischensumme zur Addition des Zuschlags
                                summeDerZuschlagspflichtigenSonderausstattung /
                                fahrzeugNeuwert * 100, ERundungsart.KaufmännischAufZweiStellenRunden);
            übergabe.Text = KFZRechenFunktionsNamen.ZuschlagSonderausstattung;
            return übergabe;
        }

        ///<summary>
        ///Manueller Zuschlag für Wertgutachten
        ///</summary>
        ///<param name="zwischensumme">
        ///Wert zur BetragsErmittlung errechnet sich indem der Brutto Betrag <b>ohne</b> das Wertgutachten
        ///von der zwischensumme subtrahiert wird
        ///</param>
        ///<param name="wertZurAufschlagsErmittlung"></param>
        ///<param name="prozentSatz"></param>
        internal static Zwischenergebnis BerechneZuschlagWertgutachten(decimal zwischensumme,
                                                       decimal wertZurAufschlagsErmittlung,
                                                       decimal prozentSatz)
        {
            // The percentage is taken from the separate base value, while the result is added to
            // the running sum; the two arguments must not be swapped.
            var übergabe = StandardRechenmodul.BerechneZuAbschlagAufProzentbasis(wertZurAufschlagsErmittlung,
                                                       zwischensumme, prozentSatz, ERundungsart.Abrunden);
            übergabe.Text = KFZRechenFunktionsNamen.ZuschlagWertgutachten;
            return übergabe;
        }
        #endregion

        #endregion
        #region Berechnung Einzelbeiträge

        #region Berechnung Beiträge

        /// <summary>
        /// Beitrag Sofort Service Unfall
        /// </summary>
        /// <returns>Berechnungsergebnis</returns>
        internal Zwischenergebnis BerechneBeitragSofortServiceUnfall(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            // Every table step writes its element id into the shared access object passed in, so a
            // caller that reuses the object sees the id of the last step.
            datenFürBeitragsTabellenZugriff.ElementId = (int)EKFZBeitragselemente.BeitragSOFORTSERVICEUnfall;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, zwischensumme, ERundungsart.KaufmännischAufZweiStellenRunden);
        }

        /// <summary>
        /// Beitrag Faktor Beitragsanpassung
        /// </summary>
        /// <returns>Berechnungsergebnis</returns>
        internal Zwischenergebnis BerechneFaktorBeitragsanpassung(decimal zwischenSumme, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = (int)EKFZBeitragselemente.BeitragFaktorbeitragsanpassung;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischenSumme, datenFürBeitragsTabellenZugriff, ERundungsart.Abrunden);
        }

        /// <summary>
        /// Beitrag Festbeitrag
        /// </summary>
        /// <returns>Berechnungsergebnis</returns>
        internal Zwischenergebnis BerechneFestbeitrag(DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            // No running sum is passed, so the fixed premium stands alone; the element id is
            // whatever the caller set beforehand, since this method does not set one.
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, 0, ERundungsart.Abrunden);
        }

        /// <summary>
        /// Beitrag Grundbeitrag Insassen Unfall Invaliditaet
        /// </summary>
        /// <returns>Berechnungsergebnis</returns>
        internal Zwischenergebnis BerechneGrundbeitragInsassenUnfallInvalidität(decimal zwischensumme, decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = (int)EKFZBeitragselemente.BeitragInsassenunfallversicherungInvaliditaet;
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(zwischensumme, versicherungssumme, datenFürBeitragsTabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
        }

        /// <summary>
        /// Beitrag Grundbeitrag Insassen Unfall Todesfall
        /// </summary>
        /// <returns>Berechnungsergebnis</returns>
        internal Zwischenergebnis BerechneGrundbeitragInsassenUnfallTodesfall(decimal zwischensumme, decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = (int)EKFZBeitragselemente.BeitragInsassenunfallversicherungTodesfall;
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(zwischensumme, versicherungssumme, datenFürBeitragsTabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
        }

        #endregion

        #region Berechnung Abschläge

        /// <summary>
        /// Abschlag aufgrund der Maklertarifauswahl
        /// </summary>
        /// <param name="zwischenSumme">Zwischensumme</param>
        /// <param name="datenFürBeitragsTabellenZugriff">Daten für den Zugriff Beitragstabellen</param>
        /// <returns>BerechnungsErgebnis</returns>
        internal Zwischenergebnis BerechneMaklertarifZuAbschlag(decimal zwischenSumme,
            DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = (int)EKFZBeitragselemente.AbschlagMaklertarif;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischenSumme,
                datenFürBeitragsTabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
        }

        /// <summary>
        /// Berechne den gestaffelten Mehr-Vertrags-Nachlaß
        /// </summary>
        internal Zwischenergebnis BerechneMehrVertragsNachlassAnhandDeckelId(decimal zwischensumme, int DeckelId, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            // Each cap id selects a table row counted upward from the first graduated discount
            // element, so the element ids must stay consecutive in the enumeration; id 0 selects
            // the first stage.
            datenFürBeitragsTabellenZugriff.ElementId = (int)EKFZBeitragselemente.AbschlagMehrVertragsNachlass1 + DeckelId;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragsTabellenZugriff, ERundungsart.Abrunden);
        }

        /// <summary>
        /// Berechne den Zuschlag aufgrund Mitarbeitereigenschaft
        /// </summary>
        internal Zwischenergebnis BerechneMitarbeiterNachlass(decimal zwischensumme, bool werkstattPlusWirdAbgeschlossen, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            // The factory-staff element applies only when Werkstatt Plus is taken out; otherwise
            // the standard staff element is used.
            datenFürBeitragsTabellenZugriff.ElementId = werkstattPlusWirdAbgeschlossen ? (int)EKFZBeitragselemente.AbschlagMitarbeiterAutohersteller : (int)EKFZBeitragselemente.AbschlagMitarbeiterStandardOdOhneWP;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragsTabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
        }

        /// <summary>
        /// Berechne Zuschlag Tarifgruppe B, C, D, E, F, H
        /// </summary>
        /// <param name="zwischenSumme">Zwischensumme zum Aufschlag auf Prozentbasis</param>
        /// <param name="elementIdFabrik">EKFZBeitragselementeFabrik</param>
        /// <param name="datenFürBeitragsTabellenZugriff">Daten für die Zugriff auf die Beitragstabelle</param>
        /// <returns>Berechnungsergebnis</returns>
        internal Zwischenergebnis BerechneTarifGruppenBCDEFHZuAbschlag(decimal zwischenSumme, IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            // The element id comes entirely from the factory, so the factory decides which tariff
            // group row is read.
            datenFürBeitragsTabellenZugriff.ElementId = elementIdFabrik.BestimmeElementId();
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischenSumme, datenFürBeitragsTabellenZugriff, ERundungsart.Abrunden);
        }

        /// <summary>
        /// Berechne Zuschlag Versicherungsnehmer ist ungleich Halter
        /// </summary>
        /// <param name="zwischensumme">Aktuelle Zwischensumme zur Berechnung des Zuschlags</param>
        /// <param name="halterAbweichendVonVersicherungsnehmer">Gibt an ob der Halter ungleich dem Versicherungsnehmer ist</param>
        /// <param name="datenFürBeitragsTabelle">Daten für die Zugriff auf die Beitragstabelle</param>
        /// <returns>Berechnungsergebnis</returns>
        internal Zwischenergebnis BerechneVersicherungsNehmerIstUngleichHalterZuschlag(decimal zwischensumme, bool halterAbweichendVonVersicherungsnehmer, DatenFürBeitragstabellenzugriff datenFürBeitragsTabelle)
        {
            // The "holder differs" element must directly follow the "holder equals policyholder"
            // element, because true adds one to the id.
            datenFürBeitragsTabelle.ElementId = (int)EKFZBeitragselemente.AbschlagHalterGleichVN + (halterAbweichendVonVersicherungsnehmer ? 1 : 0);
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragsTabelle, ERundungsart.Abrunden);
        }

        /// <summary>
        /// Berechne Willkommensbonus
        /// </summary>
        internal Zwischenergebnis BerechneWillkommensBonus(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = (int)EKFZBeitragselemente.AbschlagWillkommensBonus;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragsTabellenZugriff, ERundungsart.Abrunden);
        }

        /// <summary>
        /// Berechne Zuschlag Aufbauart
        /// </summary>
        /// <param name="zwischenSumme">Zwischensumme zum Aufschlag auf Prozentbasis</param>
        /// <param name="elementIdFabrik">ElementIdFabrik der Aufbauart</param>
        /// <param name="datenFürBeitragsTabellenZugriff">Daten für den Zugriff auf die Beitragstabelle</param>
        /// <returns>Berechnungsergebnis</returns>
        internal Zwischenergebnis BerechneZuAbschlagAufbauart(decimal zwischenSumme, IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = elementIdFabrik.BestimmeElementId();
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischenSumme, datenFürBeitragsTabellenZugriff, ERundungsart.Abrunden);
        }

        /// <summary>
        /// Zuschlag Einzelfahrer / Mehrnutzer-Staffel
        /// </summary>
        /// <param name="zwischensumme">Zwischensumme zur Prozenterminierung</param>
        /// <param name="elementIdFabrik">ElementIdFabrik zur Bestimmung des Elements</param>
        /// <param name="datenFürBeitragsTabellenZugriff">Daten für Beitragstabellenzugriff</param>
        /// <returns>Berechnungsergebnis</returns>
        internal Zwischenergebnis BerechneZuAbschlagEinzelFahrerMehrnutzer(decimal zwischensumme, IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = elementIdFabrik.BestimmeElementId();
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragsTabellenZugriff, ERundungsart.Abrunden);
        }

        /// <summary>
        /// Zuschlag Fahrzeug Alter
        /// </summary>
        /// <param name="zwischensumme">Zwischensumme zur Prozenterminierung</param>
        /// <param name="altersKlasseFahrzeug">Altersklasse des Fahrzeugs</param>
        /// <param name="datenFürBeitragsTabellenZugriff">Daten für Beitragstabellenzugriff</param>
        /// <returns>Berechnungsergebnis</returns>
        internal Zwischenergebnis BerechneZuAbschlagFahrzeugAlter(decimal zwischensumme, int altersKlasseFahrzeug, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            // The age class is an offset from the first vehicle-age element; class 0 selects that
            // element, and the elements for higher classes must follow without gaps.
            datenFürBeitragsTabellenZugriff.ElementId = (int)EKFZBeitragselemente.AbschlagFahrzeugAlter1 + altersKlasseFahrzeug;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragsTabellenZugriff, ERundungsart.Abrunden);
        }

        ///<summary>
        /// Berechnet Zuschlag Nutzer
        /// </summary>
        /// <param name="zwischensumme">Aktuelle Zwischensumme zur Berechnung des Zuschlags</param>
        /// <param name="grenzAlterFabrikJüngsterNutzer">GrenzalterFabrik des jüngsten Nutzers</param>
        /// <param name="grenzAlterFabrikÄltesterNutzer">GrenzalterFabrik des ältesten Nutzers</param>
        /// <param name="elementIdFabrik">ElementIdFabrik die abhängig von Eigenalter ist</param>
        /// <param name="datenFürBeitragsTabellenZugriff">Daten für die Zugriff auf die Beitragstabelle</param>
        /// <returns>Berechnungsergebnis</returns>
        internal Zwischenergebnis BerechneZuAbschlagNutzer(decimal zwischensumme, IGrenzAlterFabrik grenzAlterFabrikJüngsterNutzer,
            IGrenzAlterFabrik grenzAlterFabrikÄltesterNutzer, IElementIdFabrik elementIdFabrik,
            DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = elementIdFabrik.BestimmeElementId();
            // The table is read across a range of element ids: each age limit is added to the
            // element chosen by the factory, one limit for the youngest and one for the oldest
            // user.
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragsTabellenZugriff.ElementId + grenzAlterFabrikJüngsterNutzer.ErmittleGrenzalter(), datenFürBeitragsTabellenZugriff.ElementId + grenzAlterFabrikÄltesterNutzer.ErmittleGrenzalter(), datenFürBeitragsTabellenZugriff, ERundungsart.Abrunden);
        }

        /// <summary>
        /// Zuschlag Nutzer Unter 23 Jahren
        /// </summary>
        /// <param name="zwischensummeZurProzentErmittlung">Zwischensumme zum Ermitteln der Prozentsumme aus der Beitragstabelle</param>
        /// <param name="zwischensummeZurAddition">Zwischensumme zur Addition des Abschlags</param>
        /// <param name="alterJüngsterNutzer">Alter des jüngsten Versicherungsnehmers</param>
        /// <param name="datenFürBeitragsTabelle">Daten für die Zugriff auf die Beitragstabelle</param>
        /// <returns>Berechnungsergebnis</returns>
        internal Zwischenergebnis BerechneZuAbschlagNutzerUnter23Jahren(decimal zwischensummeZurProzentErmittlung, decimal zwischensummeZurAddition, int alterJüngsterNutzer, DatenFürBeitragstabellenzugriff datenFürBeitragsTabelle)
        {
            // Users younger than 23 use the first element, everyone else the one directly after
            // it; the age limit is strict, so a user aged exactly 23 falls into the second
            // element.
            datenFürBeitragsTabelle.ElementId = (int)EKFZBeitragselemente.AbschlagJungeNutzer1 + (alterJüngsterNutzer < 23 ? 0 : 1);
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensummeZurAddition, zwischensummeZurProzentErmittlung, datenFürBeitragsTabelle, ERundungsart.Abrunden);
        }

        /// <summary>
        /// Zuschlag Nutzer Unter 25 Jahren
        /// </summary>
        /// <param name="zwischensummeZurProzentErmittlung">Zwischensumme zum Ermitteln der Prozentsumme aus der Beitragstabelle</param>
        /// <param name="zwischensummeZurAddition">Zwischensumme zur Addition des Abschlags</param>
        /// <param name="alterJüngsterNutzer">Alter des jüngsten Versicherungsnehmers</param>
        /// <param name="datenFürBeitragsTabelle">Daten für die Zugriff auf die Beitragstabelle</param>
        /// <returns>Berechnungsergebnis</returns>
        internal Zwischenergebnis BerechneZuAbschlagNutzerUnter25Jahren(decimal zwischensummeZurProzentErmittlung, decimal zwischensummeZurAddition, int alterJüngsterNutzer, DatenFürBeitragstabellenzugriff datenFürBeitragsTabelle)
        {
            // Same scheme with a strict limit of 25: an age of exactly 25 selects the element
            // after the under-25 element.
            datenFürBeitragsTabelle.ElementId = (int)EKFZBeitragselemente.AbschlagJungeNutzerUnter25 + (alterJüngsterNutzer < 25 ? 0 : 1);
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensummeZurAddition, zwischensummeZurProzentErmittlung, datenFürBeitragsTabelle, ERundungsart.Abrunden);
        }

        /// <summary>
        /// Zuschlag Nutzer Unter 30 Jahren
        /// </summary>
        /// <param name="zwischensummeZurProzentErmittlung">Zwischensumme zum Ermitteln der Prozentsumme aus der Beitragstabelle</param>
        /// <param name="zwischensummeZurAddition">Zwischensumme zur Addition des Abschlags</param>
        /// <param name="datenFürBeitragsTabelle">Daten für die Zugriff auf die Beitragstabelle</param>
        /// <returns>Berechnungsergebnis</returns>
        internal Zwischenergebnis BerechneZuAbschlagNutzerUnter30Jahren(decimal zwischensummeZurProzentErmittlung, decimal zwischensummeZurAddition, DatenFürBeitragstabellenzugriff datenFürBeitragsTabelle)
        {
            datenFürBeitragsTabelle.ElementId = (int)EKFZBeitragselemente.AbschlagNeueHalterInnenjunge;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensummeZurAddition, zwischensummeZurProzentErmittlung, datenFürBeitragsTabelle, ERundungsart.Abrunden);
        }

        /// <summary>
        /// Berechne Zuschlag Tarifgruppe K1, K2, K11, K12
        /// </summary>
        /// <param name="zwischenSumme">Zwischensumme zum Aufschlag auf Eurobasis</param>
        /// <param name="zwischensummeZurProzentErmittlung">Zwischensumme zur Beitragsermittlung aus Tarifgruppe</param>
        /// <param name="elementIdFabrik">EKFZBeitragselementeFabrik</param>
        /// <param name="datenFürBeitragsTabellenZugriff">Daten für die Zugriff auf die Beitragstabelle</param>
        /// <returns>Berechnungsergebnis</returns>
        internal Zwischenergebnis BerechneZuAbschlagTarifK1K2K11K12(decimal zwischenSumme, decimal zwischensummeZurProzentErmittlung, IElementIdFabrik elementIdFabrik,
                                                    DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff, ERundungsart rundungsArt= ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragsTabellenZugriff.ElementId = elementIdFabrik.BestimmeElementId();
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischenSumme, zwischensummeZurProzentErmittlung, datenFürBeitragsTabellenZugriff, rundungsArt);
        }

        /// <summary>
        /// Berechne Zuschlag Werkstatt Plus K11, K12
        /// </summary>
        /// <param name="zwischenSumme">Zwischensumme zum Aufschlag auf Eurobasis</param>
        /// <param name="zwischensummeZurProzentErmittlung">Zwischensumme zur Beitragsermittlung aus Tarifgruppe</param>
        /// <param name="elementIdFabrik">EKFZBeitragselementeFabrik</param>
        /// <param name="datenFürBeitragsTabellenZugriff">Daten für die Zugriff auf die Beitragstabelle</param>
        /// <returns>Berechnungsergebnis</returns>
        internal Zwischenergebnis BerechneZuAbschlagWerkstattPlusK11K12(decimal zwischenSumme, decimal zwischensummeZurProzentErmittlung, IElementIdFabrik elementIdFabrik,
                                                    DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff, ERundungsart rundungsArt= ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            // The Werkstatt Plus rows lie ten element ids after the matching tariff-group rows
            // chosen by the same factory, so this offset must follow the table layout.
            datenFürBeitragsTabellenZugriff.ElementId = elementIdFabrik.BestimmeElementId() + 10;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischenSumme, zwischensummeZurProzentErmittlung, datenFürBeitragsTabellenZugriff, rundungsArt);
        }

        /// <summary>
        /// Berechne Zuschlag Wohneigentum
        /// </summary>
        /// <param name="zwischensumme">Aktuelle Zwischensumme zur Berechnung des Zuschlags</param>
        /// <param name="hatWohneigentum">Gibt an ob der VN im Besitz von Wohneigentum ist</param>
        /// <param name="datenFürBeitragsTabellenZugriff">Daten für die Zugriff auf die Beitragstabelle</param>
        /// <returns>Berechnungsergebnis</returns>
        internal Zwischenergebnis BerechneZuAbschlagWohneigentum(decimal zwischensumme, bool hatWohneigentum, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            // Both outcomes read a table row, so a "no" answer can also carry its own surcharge or
            // discount.
            datenFürBeitragsTabellenZugriff.ElementId = hatWohneigentum ? (int)EKFZBeitragselemente.AbschlagWohneigentumJa : (int)EKFZBeitragselemente.AbschlagWohneigentumNein;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragsTabellenZugriff, ERundungsart.Abrunden);
        }

        /// <summary>
        /// Berechne Zuschlag ZweitWagen
        /// </summary>
        /// <param name="zwischensumme">Aktuelle Zwischensumme zur Berechnung des Zuschlags</param>
        /// <param name="istZweitwagen">Gibt an ist der KFZ-Rechen-Teilnehmer zweit Wagen ist</param>
        /// <param name="datenFürBeitragsTabellenZugriff">Daten für die Zugriff auf die Beitragstabelle</param>
        /// <returns>Berechnungsergebnis</returns>
        internal Zwischenergebnis BerechneZuAbschlagZweitWagen(decimal zwischensumme, bool istZweitwagen, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            // Both outcomes read a table row, so a first car can also carry its own rate.
            datenFürBeitragsTabellenZugriff.ElementId = istZweitwagen ? (int)EKFZBeitragselemente.AbschlagZweitWagenJa : (int)EKFZBeitragselemente.AbschlagZweitWagenNein;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragsTabellenZugriff, ERundungsart.Abrunden);
        }

        /// <summary>
        /// Zuschlag Einschluss Schutzbrief
        /// </summary>
        internal Zwischenergebnis BerechneZuschlagEinschlussSchutzbrief(decimal zwischensumme,
                                                                        DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff,
                                                                        ERundungsart rundungsArt= ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragsTabellenZugriff.ElementId = (int)EKFZBeitragselemente.ZuschlagSchutzbrief;
            // The protection letter is a euro amount from the table added to the running sum, not
            // a percentage.
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, zwischensumme, rundungsArt);
        }

        /// <summary>
        /// Zuschlag Fahrerschutz
        /// </summary>
        /// <param name="zwischenSummeZurAddition">Zwischensumme zur Addition des Zuschlags</param>
        /// <param name="zwischensummeZurProzentsatzErmittung">Zwischensumme zur Ermittlung des Prozentsatzes</param>
        /// <param name="mindestZuschlagFabrik">Mindestzuschlag fabrik zur Bestimmung des Mindestzuschlags</param>
        /// <param name="datenFürTabellenZugriff">Daten für den Tabellenzugriff auf die Beitragstabelle</param>
        /// <returns>Berechungsergebnis</returns>
        internal Zwischenergebnis BerechneZuschlagFahrerSchutz (decimal zwischenSummeZurAddition, decimal zwischensummeZurProzentsatzErmittung, IMindestbeitragFabrik mindestZuschlagFabrik, DatenFürBeitragstabellenzugriff datenFürTabellenZugriff, ERundungsart rundungsArt= ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürTabellenZugriff.ElementId = (int)EKFZBeitragselemente.ZuschlagFahrerschutz;
            var übergabe = standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischenSummeZurAddition, zwischensummeZurProzentsatzErmittung, datenFürTabellenZugriff, rundungsArt);
            // The computed surcharge is raised to the minimum from the factory if it falls below
            // it; the minimum is applied after rounding.
            return StandardRechenmodul.ErweitereBerechnungUmMindestzuschlag(übergabe, mindestZuschlagFabrik.BestimmeMindestbeitrag());
        }

        /// <summary>
        /// Zuschlag Grobe Fahrlässigkeit für Zentral und Agenturinkasso
        /// </summary>
        internal Zwischenergebnis BerechneZuschlagFürZentralUndAgenturInkasso(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = (int)EKFZBeitragselemente.ZuschlagGroberFahrlaessigkeit;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragsTabellenZugriff, ERundungsart.Abrunden);
        }

        /// <summary>
        /// Zuschlag GAPDeckung - Erweiterter Auslandsschutz (Kasko)
        /// </summary>
        internal Zwischenergebnis BerechneZuschlagGAPDeckung(decimal zwischenSummeZurAddition, decimal zwischensummeZurProzentsatzErmittung, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff, ERundungsart rundungsArt= ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragsTabellenZugriff.ElementId = (int)EKFZBeitragselemente.ZuschlagErweiterterauslandschutz;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischenSummeZurAddition, zwischensummeZurProzentsatzErmittung, datenFürBeitragsTabellenZugriff, rundungsArt);
        }

        /// <summary>
        /// Zuschlag KaskoPlus
        /// </summary>
        internal Zwischenergebnis BerechneZuschlagKaskoPlus(decimal zwischenSummeZurAddition, decimal zwischensummeZurProzentsatzErmittung, bool istbeitragsfrei, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff, ERundungsart rundungsArt= ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            // An exempt KaskoPlus returns a fixed result before any table access, so the element
            // id of the shared access data is left unchanged in that case.
            if(istbeitragsfrei)
            {
                return AllgemeineRechenfunktionen.ErstelleRechenergebnisBeitragsfrei(KFZSpezifischeMeldungsTexte.KaskoPlus);
            }
            datenFürBeitragsTabellenZugriff.ElementId = (int)EKFZBeitragselemente.ZuschlagKaskoPlus;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischenSummeZurAddition, zwischensummeZurProzentsatzErmittung, datenFürBeitragsTabellenZugriff, rundungsArt);
        }

        /// <summary>
        /// Zuschlag RabattSchutz
        /// </summary>
        internal Zwischenergebnis BerechneZuschlagRabattSchutz(decimal zwischenSummeZurAddition, decimal zwischensummeZurProzentsatzErmittung, IElementIdFabrik elementIdFabrik, IMindestbeitragFabrik mindestZuschlagFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff, ERundungsart rundungsArt= ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragsTabellenZugriff.ElementId = elementIdFabrik.BestimmeElementId();
            var übergabe = standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischenSummeZurAddition, zwischensummeZurProzentsatzErmittung, datenFürBeitragsTabellenZugriff, rundungsArt);
            // As with driver protection, the minimum surcharge is checked only after the table
            // value has been rounded.
            return  StandardRechenmodul.ErweitereBerechnungUmMindestzuschlag(übergabe, mindestZuschlagFabrik.BestimmeMindestbeitrag());
        }

        /// <summary>
        /// Zuschlag Sonderaufbau
        /// </summary>
        internal Zwischenergebnis BerechneZuschlagSonderaufbau(decimal zwischensummeZurAddition, decimal zwischensummeZurProzentErmittlung, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = (int)EKFZBeitragselemente.ZuschlagSonderaufbau;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensummeZurAddition, zwischensummeZurProzentErmittlung, datenFürBeitragsTabellenZugriff, ERundungsart.Abrunden);
        }

        /// <summary>
        /// Zuschlag Unfallhilfe
        /// </summary>
        internal Zwischenergebnis BerechneZuschlagUnfallHilfe(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff,
            ERundungsart rundungsArt= ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragsTabellenZugriff.ElementId = (int)EKFZBeitragselemente.ZuschlagUnfallhilfe;
            // Accident help is a euro amount from the table added to the running sum, not a
            // percentage.
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, zwischensumme, rundungsArt);
        }

        #endregion
        #endregion
    }
}
