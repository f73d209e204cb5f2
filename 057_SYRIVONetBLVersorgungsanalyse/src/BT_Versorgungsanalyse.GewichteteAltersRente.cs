using System;
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.Versorgungsanalyse {
    /// <summary>
    /// Versorgungsanalyse
    /// </summary>
    public partial class BT_Versorgungsanalyse : BT_VersorgungBasis {

        /// <summary>
        /// Summiert die übergebene Rente korrekt zu den bisher berechneten gewichteten Renten auf
        /// </summary>
        /// <param name="versorgung">Bausteinartige auf Rentenbasis mit Versorgungsart</param>
        /// <param name="inflation">Inflationsrate</param>
        /// <param name="grvSteigerung">Voraussichtliche Rentensteigerung für GRV-Renten</param>
        /// <param name="terminAlter">Termin beim zu bewertenden Alter</param>
        /// <param name="gewichteteAltersRentenSummeHeute">gewichtsadjustierte Summe der heutigen Altersrenten [var]</param>
        /// <param name="gewichteteAltersRentenSummeRentenBeginn">gewichtsadjustierte Summe der Altersrenten beim Renteneintritt [var]</param>
        /// <param name="rentenSumme">uneingeschränkte Summe aller vorhandenen Renten nach Rentenart, in die diese Rente aufgenommen werden soll</param>
        /// <param name="grvRenteAufUndAbwerten">wenn true wird der GRV-Rentenwert auf heute aufgewertet und anschließend auf den Moment des Rentenbeginn wieder abgewertet (nur wenn alle Raten für GRV angegeben)</param>
        private static void AddGewichteteAltersRente(BT_Versorgungsbaustein versorgung, decimal? inflation, 
            decimal? grvSteigerung, DateTime? terminAlter, 
            ref decimal? gewichteteAltersRentenSummeHeute, 
            ref decimal? gewichteteAltersRentenSummeRentenBeginn,
            IEnumerable<KeyValuePair<BT_ST_Versorgungsart, decimal>> rentenSumme, bool grvRenteAufUndAbwerten) {

            // Alter: nur relevant für Alterversorgung (=1)
            if (versorgung.ArtID != BT_ST_Versorgungsart.Alter) {
                return;
            }

            // Both rates are needed, so a missing inflation or a missing grvSteigerung counts as
            // missing.
            if (inflation == null || grvSteigerung == null || versorgung.Wert == null || terminAlter == null) {
                // es fehlt eine Information über inflation oder grvSteigerung
                versorgung.GewichteterWertHeute = null;
                versorgung.GewichteterWertRentenBeginn = null;
            }
            else {
                // A nominal rente grows up to retirement start by the statutory increase. A real
                // rente is already in today's money and is only discounted by inflation.
                bool nominalRentenwert = false;         // gibt an, ob die Rente aufgewertet werden muss
                bool realRentenwert = false;            // gibt an, ob die Rente schon real ist und nicht abgewertet werden muss

                BT_GesetzlicherVersorgungsbaustein versorgungGrv = versorgung as BT_GesetzlicherVersorgungsbaustein;
                BT_VorhandenerVersorgungsbaustein versorgungVorh = versorgung as BT_VorhandenerVersorgungsbaustein;

                if (versorgungGrv != null) {
                    nominalRentenwert = true;
                }
                else {
                    // Existing provisions with legal form Gesetzlich or Uebergang are treated like
                    // the statutory pension. All other forms count as real values.
                    if (versorgungVorh != null && versorgungVorh.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.Gesetzlich) {
                        nominalRentenwert = true;
                    }
                    else if (versorgungVorh != null && versorgungVorh.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.Uebergang) {
                        nominalRentenwert = true;
                    }
                    else {
                        realRentenwert = true;
                    }
                }

                // The statutory pension is first raised by grvSteigerung and then discounted by
                // inflation to give today's value. This is done only when the caller asks for it.
                if (grvRenteAufUndAbwerten && versorgungGrv != null) {
                    versorgung.GewichteterWertHeute = BT_SozVers.GewichteteRente((decimal)versorgung.Wert, grvSteigerung, inflation, (DateTime)terminAlter);
                }
                else if (realRentenwert) {
                    versorgung.GewichteterWertHeute = BT_SozVers.GewichteteRente((decimal)versorgung.Wert, null, inflation, (DateTime)terminAlter);
                }
                else {
                    // Nominal rentes that are not revalued are taken unchanged as today's value.
                    versorgung.GewichteterWertHeute = versorgung.Wert;
                }
                if (nominalRentenwert) {
                    // At retirement start only the statutory increase applies, and no inflation
                    // discount is used.
                    versorgung.GewichteterWertRentenBeginn = BT_SozVers.GewichteteRente((decimal)versorgung.Wert, grvSteigerung, null, (DateTime)terminAlter);
                }
                else {
                    versorgung.GewichteterWertRentenBeginn = versorgung.Wert;
                }
            }

            // The default pair is returned when no sum exists for this type, so eintrag.Value is
            // then 0 and the first weighted value below starts from 0.
            KeyValuePair<BT_ST_Versorgungsart, decimal> eintrag = rentenSumme.FirstOrDefault(e => e.Key == versorgung.ArtID);  // kann nur genau 1 mal bei Versorgungsart Alter vorkommen

            if (versorgung.GewichteterWertHeute != null) {                              // Gewichtsadjustierung kann nicht immer durchgeführt werden, zB wenn unbekannte Steuerungsgrössen wie Inflation fehlen
                if (gewichteteAltersRentenSummeHeute != null) {
                    gewichteteAltersRentenSummeHeute = gewichteteAltersRentenSummeHeute + versorgung.GewichteterWertHeute;
                }
                else {
                    // The first weighted value seeds the running sum with the unweighted total
                    // already collected for this type, so that total is counted once and later
                    // values only add their weighted amount.
                    gewichteteAltersRentenSummeHeute = eintrag.Value + versorgung.GewichteterWertHeute;
                }
            }
            else if (gewichteteAltersRentenSummeHeute != null) {
                // Once a sum has been started, a rente that could not be weighted still adds its
                // raw Wert, so the sum never silently drops a provision. Before the first weighted
                // value the sum stays null and raw values are not added.
                gewichteteAltersRentenSummeHeute = gewichteteAltersRentenSummeHeute + versorgung.Wert;
            }

            if (versorgung.GewichteterWertRentenBeginn != null) {
                if (gewichteteAltersRentenSummeRentenBeginn != null) {
                    gewichteteAltersRentenSummeRentenBeginn = gewichteteAltersRentenSummeRentenBeginn + versorgung.GewichteterWertRentenBeginn;
                }
                else {
                    // Same seeding as for today: the first value at retirement start is added on
                    // top of the unweighted total for this type.
                    gewichteteAltersRentenSummeRentenBeginn = eintrag.Value + versorgung.GewichteterWertRentenBeginn;
                }
            }
            else if (gewichteteAltersRentenSummeRentenBeginn != null) {
                // Falls back to the raw Wert, just as for today. Versorgung.Wert can be null here,
                // which makes the sum null again.
                gewichteteAltersRentenSummeRentenBeginn = gewichteteAltersRentenSummeRentenBeginn + versorgung.Wert;
            }
        }

        /// <summary>
        /// fügt die übergebene monatliche Rente in die als Referenz übergebene rentenWertListe ein
        /// </summary>
        /// <param name="rentenWert">Rentenwert, der zu den anderen Rentenwerten der übergebenen Rentenart hinzugefügt werden soll</param>
        /// <param name="rentenWertListe">Liste mit der alle Renten enthalten sind, bzw. in die eingefügt werden soll (als Referenz!)</param>
        /// <param name="versorgungsArt">Renten-Unterart, für welche der Rentenwert eingefügt werden soll</param>
        private static void AddRentenWert(decimal rentenWert, ICollection<KeyValuePair<BT_ST_Versorgungsart, decimal>> rentenWertListe, BT_ST_Versorgungsart versorgungsArt) {
            // Looks up the default pair (value 0) when the type has no entry yet.
            KeyValuePair<BT_ST_Versorgungsart, decimal> eintrag = rentenWertListe.FirstOrDefault(e => e.Key == versorgungsArt); // gibt es zu dieser Unterart bereits einen Rentenwert?

            // ist für die übergebene Versorgungsart schon ein Schlüssel-Wert-Paar (Rentenwert) vorhanden, ist das Default-Element KeyValuePair gefüllt und kein Default-Element -> für diese Versorgungsart ist schon ein Wert enthalten
            bool contained = rentenWertListe.Any(e => e.Key == versorgungsArt);

            // An existing entry for this type is removed whatever its value, so only one pair per
            // type remains.
            if (contained) {
                rentenWertListe.Remove(eintrag);    // entfernt den Wert der Versorgungsart, da er anschließend mit dem neuen aufsummiert wieder eingefügt wird
            }

            // The new value is added to the old one and written back as one pair. With an old
            // value of 300 and rentenWert 200, the stored value becomes 500.
            rentenWertListe.Add(new KeyValuePair<BT_ST_Versorgungsart, decimal>(versorgungsArt, rentenWert + eintrag.Value));
        }

        #region ++++++++++++++++======================++++++++++++++++
        /// <summary>
        /// Aktualisiert die Berechneten gesetzlichen Versorgungswerte 
        /// </summary>
        /// <param name="person">Kundendaten</param>
        /// <param name="versorgungsArt">die gesetzliche Versorgungsart</param>
        /// <param name="mtlRente">die aktualisierte monatliche Rentenhöhe </param>
        public void SetBerechneteGesetzlicheMonatlicheVersorgung(BT_Person person,
                            BT_ST_Versorgungsart versorgungsArt, decimal mtlRente) {

            if (person == null) {
                throw new ArgumentNullException("person", "interner Fehler: Versorgungsanalyse.SetBerechneteGesetzlicheMonatlicheVersorgung benötigt gültige Person");
            }

            BT_AnalysePartnerDaten partnerHelfer = person.GetAnalysePartnerDaten();
            if (partnerHelfer == null) {
                // Creates the analysis data on first use, so the lock below always has a
                // collection to lock on.
                partnerHelfer=new BT_AnalysePartnerDaten();
                person.SetAnalysePartnerDaten(partnerHelfer);
            }
            // The description is read, the old entry deleted and the new one added under one lock
            // on the shared collection, so no other caller sees two entries or none for this type.
            lock (partnerHelfer.VorhandeneVersorgung) {
                string versBeschreibung = "";
                // vorhandenen Renten holen, wenn es schon vorher einen Eintrag gab, um die dortige Beschreibung zu übernehmen
                if (partnerHelfer.GetGesetzlicheVersorgung(versorgungsArt) != null) {
                    // The description from an earlier entry is kept. When there was no entry it
                    // stays an empty string.
                    versBeschreibung = partnerHelfer.GetGesetzlicheVersorgung(versorgungsArt).Beschreibung;
                }
                // vorhandenen Renten löschen, damit keine Doppelung mehr auftritt
                partnerHelfer.LoescheGesetzlicheVersorgung(versorgungsArt);
                BT_GesetzlicherVersorgungsbaustein gesetzlicheVersorgung = new BT_GesetzlicherVersorgungsbaustein();
                gesetzlicheVersorgung.ArtID = versorgungsArt;
                gesetzlicheVersorgung.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                // Only the computed value is stored, as a monthly euro amount. Other fields of the
                // earlier entry are not carried over.
                gesetzlicheVersorgung.VorgabeArt = BT_ST_NaeherungErfassung.Naeherungsrechnung;
                gesetzlicheVersorgung.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                gesetzlicheVersorgung.Wert = mtlRente;
                gesetzlicheVersorgung.Beschreibung = versBeschreibung;
                partnerHelfer.VorhandeneVersorgung.Add(gesetzlicheVersorgung);
            }
        }
        #endregion ++++++++++++++++======================++++++++++++++++
    
    }
}
