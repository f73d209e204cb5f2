using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Hier sollen die Erweiterungsmethoden für den BT_Antrag der Bestandsaktion 
    /// untergebracht werden.
    /// </summary>
    public static class BT_BestandsaktionLebenAntragspezifischeErweiterungsmethoden
    {
        /// <summary>
        /// Applies an optional payment mode and a default value to the life product of the
        /// application. Returns false instead of throwing; the exception text is then passed back
        /// in meldung, and meldung stays empty on success.
        /// </summary>
        public static bool TrySetzeLebenProduktVorgabewert(this BT_Antrag antragFuerVerarbeitung, BT_ST_Zahlungsweise? zahlWeise, decimal? vorgabeWert, out string meldung)
        {
            meldung = string.Empty;
            try
            {
                BT_ArgumentGuard.RequireNotNull(antragFuerVerarbeitung, "antragFuerVerarbeitung");
                var leben = new BT_Leben(antragFuerVerarbeitung);
                if (leben != null)
                {
                    // A null payment mode leaves the product's existing payment mode untouched,
                    // while the default value is set in every case, even when it is null.
                    if (zahlWeise != null)
                    {
                        leben.LebenProdukt.SetZahlweise(zahlWeise);
                    }
                    BT_Vorgabewert.SetVorgabeWert(vorgabeWert, leben.LebenProdukt);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BerechnungsFehler, ex,
                              "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Hier werden alle Bestandsaktion spezifischen Bedingungen gesetzt.
        /// </summary>
        /// <param name="antrag">Der Antrag auf den die Einstellungen vorgenommen werden.</param>
        public static void SetzteAntragsspezifischeSonderBedingungenFuerAktionskontext(this BT_Antrag antrag)
        {
            // Failures are only logged here and never reach the caller, so a caller cannot tell
            // whether the special conditions were applied.
            try
            {
                if (null != antrag)
                {
                    antrag.Berechnungsmodus = BT_ST_Berechnungsmodus.Nach_R_DS_SL_Stufenmodell;
                }

                // This line runs even when antrag is null; the resulting exception is caught and
                // logged by the handler below.
                if (antrag.Erweiterung != null)
                {
                    // Only an extension of type BT_GeschaeftsvorgangErweiterung receives the
                    // forced flag; any other extension type is skipped without notice.
                    var erweiterung = antrag.Erweiterung as BT_GeschaeftsvorgangErweiterung;
                    if (erweiterung != null)
                    {
                        // Beratungsbogen wird erzwungen
                        erweiterung.BeratungsbogenJN = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BerechnungsFehler, ex,
                              "Fehler" + Environment.NewLine + MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Serialisiert das ganze Objekt in ein XML Array und gibt dieses zurück.
        /// </summary>
        /// <param name="antrag">Der bestückte BT_Antrag aus der Bestandsaktion.</param>
        /// <returns>Gibt ein byte Array des serialisierten Antrages zurück.</returns>
        public static byte[] ToByteArray(this BT_Antrag antrag)
        {
            try
            {
                // The whole life view is written into memory first, so the returned array always
                // holds a complete write. On failure the exception is logged and thrown again.
                using (var memorystreamAlsDatenSpeicher = new MemoryStream())
                {
                    new BT_Leben(antrag).XmlSchreiben(memorystreamAlsDatenSpeicher);
                    return memorystreamAlsDatenSpeicher.ToArray();
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BerechnungsFehler, ex,
                              "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Prüft ob es sich bei der Aktion um eine Evridex Bestandsaktion handelt. 
        /// Anhand des Flags, welches im Geschäftsvorfall gesetzt ist.
        /// </summary>
        /// <param name="antrag">Der Antrag, welcher Analysiert wird.</param>
        /// <returns>Gibt true falls es sich bei der Bestandsaktion um einen Evridex Part innerhalb der Aktion handelt.</returns>
        public static bool IstEvradorBestandsaktion(this BT_Antrag antrag)
        {
            // A missing application, missing action data or an unset flag all count as false; only
            // an explicitly stored value is returned.
            bool istEvrador = false;
            try
            {
                if (antrag != null)
                {
                    var bestandsaktionDaten = antrag.BestandsaktionDaten();
                    if (bestandsaktionDaten != null)
                    {
                        if (bestandsaktionDaten.EvradorBestandsaktion != null)
                        {
                            return bestandsaktionDaten.EvradorBestandsaktion.Value;
                        }
                    }
                }
                return istEvrador;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BerechnungsFehler, ex,
                              "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Ermittelt die VorNebenVersicherung, die für die Aktion ausschlaggebend ist.
        /// </summary>
        /// <param name="antrag">Der Antrag, welcher Analysiert wird.</param>
        /// <returns> Der Ergebnistyp ist eine VorNebenVersicherung</returns>
        public static BT_VorNebenVersicherung AusgangsVorNebenVersicherung(this BT_Antrag antrag)
        {
            BT_VorNebenVersicherung result = null;
            try
            {
                // Two lookup rules. If the imported data names a prior policy with a policy
                // number, the first prior policy whose number equals that text is chosen, and
                // null is returned if none matches. Otherwise the prior policy with the latest
                // extract date is chosen.
                bool ausgangsVorNebenVersicherungGefunden = false;
                string vsnrVorNebenVersicherungAusCSV = String.Empty;
                if (antrag != null)
                {  
                    #region Ermittle Ausgangs-VorNebenversicherung 
                    if (antrag.BestandsaktionDaten() != null && 
                        antrag.BestandsaktionDaten().AusgangsVorNebenVersicherung != null)
                    {
                        ausgangsVorNebenVersicherungGefunden = true;
                        if (antrag.BestandsaktionDaten().AusgangsVorNebenVersicherung.Vertragsnummer != null)
                        {
                            // Only the first contract number of the imported prior policy is taken
                            // into account.
                            var vsnrCsv = antrag.BestandsaktionDaten().AusgangsVorNebenVersicherung.Vertragsnummer.FirstOrDefault();
                            if (vsnrCsv != null)
                            {
                                vsnrVorNebenVersicherungAusCSV = vsnrCsv.Versicherungsscheinnummer;
                            }
                        }
                    }
                    #endregion

                    #region Ermittle Ausgangs Produkt - mit Versicherungsart 2 - VorNebenversicherung
                    if (antrag.VorNebenVersicherung != null) 
                    {
                        // VVG  Ausgangs-Produkt in Datei enthalten ?
                        if (ausgangsVorNebenVersicherungGefunden == true && !string.IsNullOrEmpty(vsnrVorNebenVersicherungAusCSV))
                        {
                            // dann ermittle aus TAA das VorNebenProdukt aus TAA jenes das VersicherungsSchein anhand der Ausgangs-Vertargsnummer übereinstimmt
                            foreach (var vorNebenItem in antrag.VorNebenVersicherung)
                            {
                                if (vorNebenItem.Vertragsnummer != null)
                                {
                                    // Suche die entsprechende, für die Aktion gültiege VorNebenversicherung 
                                    // über die Vertragsnummer / der Versicherungsscheinnummer
                                    if (vorNebenItem.Vertragsnummer.Any(p => p.Versicherungsscheinnummer == vsnrVorNebenVersicherungAusCSV))
                                    {
                                        return vorNebenItem;
                                    }
                                }
                            }
                            return null;
                        }
                        // VVG Ausgangs-Produkt in vvg nicht enhalten
                        // dann ermittle aus TAA das VorNebenProdukt aus TAA das das aktuellste, nach Bestandsauskunft-Datum ist
                        else
                        {
                            // Value throws if any prior policy has no extract date. The catch
                            // below then logs the error and null is returned.
                            return antrag.VorNebenVersicherung.OrderByDescending(item => item.BestandsauszugDatum_DateTime.Value).FirstOrDefault();
                        }
                    }
                    #endregion
                }
                return result;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BerechnungsFehler, ex,
                              "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                // Every error is turned into a null result, so null can mean "not found" as well
                // as "failed".
                return result;
            }
        }

        /// <summary>
        /// Copiert alle Personen (Selektion) vom antragAusCSVParser in den antragAusVorlage.
        /// Ausserdem werden ggf. Namenszusätze angepasst.
        /// </summary>
        /// <param name="zielAntrag">der zu befüllende Antrag (aus Vorlage, TAA - Datei)</param>
        /// <param name="quellAntrag">der Antrag als Quelle (aus CSV)</param>
        public static void BestueckePersonen(this BT_Antrag zielAntrag, BT_Antrag quellAntrag)
        {
            try
            {
                BT_ArgumentGuard.RequireNotNull(zielAntrag, "antragAusVorlage");
                BT_ArgumentGuard.RequireNotNull(quellAntrag, "antragAusCSVParser");

                #region Personen aus der Quelle in die Vorlage übernehmen

                // The insured person is filled first, then the policyholder, then the co-insured
                // person, and finally the occupation flag of the insured person is copied over.
                // Sample data entries are removed only after all persons have been copied, so
                // entries brought in from the source are filtered too.
                var partnerLogik = new BT_BestandsaktionLebenPartnerLogik();
                partnerLogik.BestueckeVersichertePerson(zielAntrag, quellAntrag, null);
                partnerLogik.BestueckeVersicherungsnehmer(zielAntrag, quellAntrag);
                partnerLogik.BestueckeMitVersichertePerson(zielAntrag, quellAntrag, null);
                // This line assumes that both applications have action data; if either is missing,
                // an exception is logged and thrown again.
                zielAntrag.BestandsaktionDaten().BerufstaetigkeitVersichertePersonAusUebergabeschnittstelle = quellAntrag.BestandsaktionDaten().BerufstaetigkeitVersichertePersonAusUebergabeschnittstelle;
#endregion



                // #9709: Filtern der Muster-Daten-Einträge
                if (zielAntrag.Partner != null)
                {
                    zielAntrag.Partner.RemoveAll(BT_BestandsaktionLebenBasisPraedikatmethoden.MusterdatenSuchpraedikatmethode);
                }

                // Setzen der Berufsauschlussklauseln / Berufsnummern
                var leben = new BT_Leben(zielAntrag);
                if (leben != null)
                {
                    var lebenProdukt = leben.LebenProdukt;
                    var hauptVersicherung = lebenProdukt != null ? lebenProdukt.GetHauptVersicherung() : null;
                    
                    if (hauptVersicherung != null )
                    {
                        // suchen der zu betrachtenden Person
                        BT_Person betrachtetePerson = null; 
                        // The loop keeps the person of the last matching elementary product. An
                        // annuity product overrides an earlier income protection hit, and for a
                        // junior protection single-provider product the co-insured person is used
                        // instead of the insured person.
                        var elementarprodukteList = lebenProdukt.Elementarprodukt.OfType<BT_Elementarprodukt>();
                        foreach (var item in elementarprodukteList)
                        {
                            if (item is BT_ArbeitskraftAbsicherung)
                            {
                                // wenn es sich beim hauptprodukt um einen Einversorger handelt, machen wir Mit (s.u.)
                                if (hauptVersicherung.IstJuniorSchutzBriefEinVersorger() == false)
                                {
                                    betrachtetePerson = item.GetVersichertePerson(leben.PartnerListe);    
                                }
                            }
                            else if (item is BT_Rente)
                            {   // wenn aber am Ende eine Junior Rente (statt Leben / BU für Minderjährige) ist dann 
                                // muss auf die mitversicherte Person eingegangen werden
                                betrachtetePerson = item.GetVersichertePerson(leben.PartnerListe);
                                if (item.IstJuniorSchutzBriefEinVersorger())
                                {
                                    betrachtetePerson = item.GetMitVersichertePerson(leben.PartnerListe);
                                }
                                
                            }
                            
                        }
                        // Occupation clauses and occupation keys are set only when one of the
                        // product types above supplied a person.
                        if (betrachtetePerson != null) 
                        {
                            BT_LebenBerufe.SetBerufeklauselUndBerufsschluessel(betrachtetePerson);
                        }
                    }
                }



            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BerechnungsFehler, ex,
                              "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Setzt die Bestandsauskunft aus der CSV-Datei (Ausgangsvorhandene VVG)  in den Ausgabe-Antrag
        /// </summary>
        /// <param name="zielAntrag">der zu befüllende Antrag (aus Vorlage, TAA - Datei)</param>
        /// <param name="quellAntrag">der Antrag als Quelle (aus CSV)</param>
        public static void BestueckeAusgangsVorNebenversicherung(this BT_Antrag zielAntrag, BT_Antrag quellAntrag)
        {
            try
            {
                BT_ArgumentGuard.RequireNotNull(zielAntrag, "antragAusVorlage");
                BT_ArgumentGuard.RequireNotNull(quellAntrag, "antragAusCSVParser");
                if (zielAntrag.BestandsaktionDaten() != null && quellAntrag.BestandsaktionDaten() != null)
                {
                    // The reference is copied, not cloned, so both applications then share the
                    // same prior policy object.
                    zielAntrag.BestandsaktionDaten().AusgangsVorNebenVersicherung =
                        quellAntrag.BestandsaktionDaten().AusgangsVorNebenVersicherung;
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BerechnungsFehler, ex,
                              "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Löscht doppelte Vorneben-Versicherungen (gleiche Versicherungsscheinnummer). Fehler-Toleranzmaßnahme
        /// </summary>
        /// <param name="antrag">Der zu untersuchende Antrag</param>
        public static void ValidiereVorNebenversicherungen(this BT_Antrag antrag)
        {
            try
            {
                BT_ArgumentGuard.RequireNotNull(antrag, "antrag");
                // Only the first contract number of each prior policy counts as the key. Entries
                // without any contract number are never treated as duplicates. The first
                // occurrence of each number is kept.
                List<String> vsnr = new List<string>();
                List<BT_VorNebenVersicherung> removeItems = new List<BT_VorNebenVersicherung>();

                foreach (var vorNEben in antrag.VorNebenVersicherung)
                {
                    if (vorNEben.Vertragsnummer != null && vorNEben.Vertragsnummer.Count > 0)
                    {
                        if (!vsnr.Contains(vorNEben.Vertragsnummer[0].Versicherungsscheinnummer))
                        {
                            vsnr.Add(vorNEben.Vertragsnummer[0].Versicherungsscheinnummer);
                        }
                        else
                        {
                            removeItems.Add(vorNEben);
                        }
                    }                    
                }

                // Items that are equal to a kept item may still be removed at their last position,
                // so removing by the last index leaves the earliest occurrence in place.
                foreach (var itemToRemove in removeItems)
                {
                    int lastIndex = antrag.VorNebenVersicherung.LastIndexOf(itemToRemove);
                    antrag.VorNebenVersicherung.RemoveAt(lastIndex);
                }

            }
            catch (Exception ex)
            {
                // Errors are only logged; the list may then be left partly cleaned.
                Log4BT.Fehler(BT_LogBereich.BerechnungsFehler, ex,
                              "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// Übernimmt die Einwilligung die im CSV definiert ist
        /// </summary>
        /// <param name="zielAntrag">der zu befüllende Antrag (aus Vorlage, TAA - Datei)</param>
        /// <param name="quellAntrag">der Antrag als Quelle (aus CSV)</param>
        public static void BestueckeEinwilligungSteuerlicheDatenuebermittlung(this BT_Antrag zielAntrag, BT_Antrag quellAntrag)
        {
            try
            {
                BT_ArgumentGuard.RequireNotNull(zielAntrag, "antragAusVorlage");
                BT_ArgumentGuard.RequireNotNull(quellAntrag, "antragAusCSVParser");
                zielAntrag.EinwilligungSteuerlicheDatenuebermittlung =
                    quellAntrag.EinwilligungSteuerlicheDatenuebermittlung;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BerechnungsFehler, ex,
                              "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }
    }
}
