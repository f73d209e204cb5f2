/*
 * Copies personal data for the Versicherungsnehmer, VersichertePerson and MitversichertePerson
 * roles from a source application into a target application. Each method finds the role on both
 * sides, resolves it to a BT_Person in that application's Partner list by a case-insensitive
 * PartnerID match, and overwrites the target person's fields with the source values only when both
 * sides resolve. The two methods for insured persons accept an optional person that replaces the
 * source lookup. Each method runs under its own lock, and any exception is logged and rethrown to
 * the caller.
 */
using System;
using System.Linq;
using System.Reflection;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Klasse zum automatisiertem übertragen von Parametern und Daten aus einem Ursprungsantrag in einen neuen Antrag.
    /// </summary>
    public class BT_BestandsaktionLebenPartnerLogik
    {
        /// <summary>
        /// There is one lock object per method and per instance. Each method is serialized only
        /// against itself on the same instance, so the three methods can run at the same time and
        /// separate instances never block each other.
        /// </summary>
        private object synchronisationLockBestueckeVersicherungsnehmer = new object();
        private object synchronisationLockBestueckeVersichertePerson = new object();
        private object synchronisationLockBestueckeMitVersichertePerson = new object();

        /// <summary>
        /// Bestückt die Versicherungsnehmer Stammdaten im Zielantrag mit den Source Daten aus dem Quellantrag
        /// </summary>
        /// <param name="zielAntrag">Die Ziel Anträge</param>
        /// <param name="quellAntrag">Die Quell Anträge</param>
        public void BestueckeVersicherungsnehmer(BT_Antrag zielAntrag, BT_Antrag quellAntrag)
        {
            // The lock is released even when an exception leaves it, and every exception is logged
            // and passed on to the caller.
            try
            {
                lock (this.synchronisationLockBestueckeVersicherungsnehmer)
                {
                    // Both applications must be non-null; a failing guard throws, and the catch
                    // below logs and rethrows that exception.
                    BT_ArgumentGuard.RequireNotNull(zielAntrag, "antragAusVorlage");
                    BT_ArgumentGuard.RequireNotNull(quellAntrag, "antragAusCSVParser");

                    // Both stay null unless their lookups resolve to a BT_Person; a null on either
                    // side skips all copying.
                    BT_Person versicherungsnehmerQuell = null;
                    BT_Person versicherungsnehmerZiel = null;

                    // hier die rollen holen, statt direct auf das entsprechende Attribut zu greifen, da sonst der Code nicht mehr generisch ist.
                    BT_Versicherungsnehmer vnAusQuelle = quellAntrag.Versicherungsnehmer;

                    // A missing Versicherungsnehmer role leaves the source null, so nothing below
                    // is copied.
                    if (vnAusQuelle != null)
                    {
                        // Takes the first partner whose PartnerID matches the role's PartnerID,
                        // ignoring case; with duplicate IDs the first one wins.
                        BT_Partner partner = quellAntrag.Partner.Where(item => item.PartnerID.Equals(vnAusQuelle.PartnerID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                        if (partner != null)
                        {
                            // A partner that is not a BT_Person becomes null here, so a non-person
                            // Versicherungsnehmer leaves the target unchanged.
                            versicherungsnehmerQuell = partner as BT_Person;
                        }
                    }
                    // hier die rollen holen, statt direct auf das entsprechende Attribut zu greifen, da sonst der Code nicht mehr generisch ist.
                    if (zielAntrag.Versicherungsnehmer != null)
                    {
                        // Same lookup on the target side; the partner found here is the object
                        // modified in place.
                        BT_Partner partner = zielAntrag.Partner.Where(item => item.PartnerID.Equals(zielAntrag.Versicherungsnehmer.PartnerID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                        if (partner != null)
                        {
                            versicherungsnehmerZiel = partner as BT_Person;
                        }
                    }

                    // Copying happens only when both persons were found; otherwise the method
                    // returns without changing anything.
                    if (versicherungsnehmerQuell != null && versicherungsnehmerZiel != null)
                    {
                        // The target's StellungImBeruf is captured before its occupation is
                        // cleared, and reapplied after the source occupation is assigned.
                        BT_EnumStellungImBerufBasis neueStellungImBeruf = null;
                        if (versicherungsnehmerZiel.Berufstaetigkeit != null)
                        {
                            neueStellungImBeruf = versicherungsnehmerZiel.Berufstaetigkeit.StellungImBeruf;
                        }

                        // Familienstand is cleared and not taken from the source, so the target
                        // ends without one. Berufstaetigkeit is cleared here and set again from
                        // the source below.
                        versicherungsnehmerZiel.Familienstand = null;
                        versicherungsnehmerZiel.Berufstaetigkeit = null;
                        // Each of the following fields is overwritten with the source value, null
                        // values included, so no old target value survives.
                        versicherungsnehmerZiel.PartnernummerVM = versicherungsnehmerQuell.PartnernummerVM;
                        versicherungsnehmerZiel.PartnernummerVU = versicherungsnehmerQuell.PartnernummerVU;
                        versicherungsnehmerZiel.Anrede = versicherungsnehmerQuell.Anrede;
                        versicherungsnehmerZiel.Geschlecht = versicherungsnehmerQuell.Geschlecht;
                        versicherungsnehmerZiel.Geburtsdatum_DateTime = versicherungsnehmerQuell.Geburtsdatum_DateTime;
                        versicherungsnehmerZiel.Name = versicherungsnehmerQuell.Name;
                        versicherungsnehmerZiel.Vorname = versicherungsnehmerQuell.Vorname;
                        versicherungsnehmerZiel.Titel = versicherungsnehmerQuell.Titel;

                        // After this line the target's former occupation survives only through
                        // neueStellungImBeruf.
                        versicherungsnehmerZiel.Berufstaetigkeit = versicherungsnehmerQuell.Berufstaetigkeit;
                        // Called after the assignment so it acts on the occupation just taken from
                        // the source; it carries the position the target had before the copy.
                        versicherungsnehmerZiel.SetStellungImBeruf(neueStellungImBeruf);
                        
                        versicherungsnehmerZiel.Steueridentifikationsnummer = versicherungsnehmerQuell.Steueridentifikationsnummer;
                        versicherungsnehmerZiel.BereitsKunde = versicherungsnehmerQuell.BereitsKunde;

                        // Anschrift is emptied and refilled with the source entries in source
                        // order; an empty source list leaves the target with none.
                        versicherungsnehmerZiel.Anschrift.Clear();
                        foreach (var item in versicherungsnehmerQuell.Anschrift)
                        {
                            // Each source entry is added to the target list as it is; no new entry
                            // is built here.
                            versicherungsnehmerZiel.Anschrift.Add(item);
                        }

                        // Kommunikationsverbindung is replaced the same way as Anschrift.
                        versicherungsnehmerZiel.Kommunikationsverbindung.Clear();
                        foreach (var item in versicherungsnehmerQuell.Kommunikationsverbindung)
                        {
                            versicherungsnehmerZiel.Kommunikationsverbindung.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //Logge den Fehler
                SYRIVO.Net.Global.Logging.Log4BT.Fehler(SYRIVO.Net.Global.Logging.BT_LogBereich.Applikation, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                
                // gebe die Ausnahme weiter nach oben.
                throw ex;
            }
        }

        /// <summary>
        /// Bestückt die Versicherte Person im Leben Antrag im Zielantrag mit den Source Daten im Quellantrag
        /// </summary>
        /// <param name="zielAntrag">Der gesammelte Antrag</param>
        /// <param name="quellAntrag">Die Antragsteile neuer Antrag</param>
        public void BestueckeVersichertePerson(BT_Antrag zielAntrag, BT_Antrag quellAntrag, BT_Person versichertQuellPerson)
        {
            // Same flow as BestueckeVersicherungsnehmer, except that the role comes from the first
            // Leben elementary product of each application and the caller may supply the source
            // person.
            try
            {
                lock (this.synchronisationLockBestueckeVersichertePerson)
                {
                    // quellAntrag is checked even when a supplied versichertQuellPerson makes the
                    // source lookup unnecessary.
                    BT_ArgumentGuard.RequireNotNull(zielAntrag, "zielAntrag");
                    BT_ArgumentGuard.RequireNotNull(quellAntrag, "quellAntrag");

                    BT_Person versichertePersonQuell = null;
                    BT_Person versichertePersonZiel = null;

                    // Wenn der Aufrufer die Versichertepersondaten schon liefer dann nehme diese. Sonst hole die aus den Antragsdaten aus Antragssammler
                    if (versichertQuellPerson == null)
                    {
                        // Only the first Leben elementary product is read; VersichertePerson roles
                        // of any further products are neither read nor changed.
                        BT_Elementarprodukt lebenElementarProdukt1 = quellAntrag.GetLebenElementarProdukte().FirstOrDefault();

                        if (lebenElementarProdukt1 != null)
                        {
                            // hole aus quellantrag
                            BT_VersichertePerson versichertePersonAusQuelle = lebenElementarProdukt1.VersichertePerson;

                            if (versichertePersonAusQuelle != null)
                            {
                                // Resolved by PartnerID, ignoring case, in the source Partner
                                // list; a partner that is not a BT_Person leaves the source null.
                                BT_Partner partner = quellAntrag.Partner.Where(item => item.PartnerID.Equals(versichertePersonAusQuelle.PartnerID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                                if (partner != null)
                                {
                                    versichertePersonQuell = partner as BT_Person;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A supplied person is used as it is, without checking whether it appears
                        // in quellAntrag's Partner list.
                        versichertePersonQuell = versichertQuellPerson;
                    }

                    // hole aus ziel Antrag Sammler
                    BT_Elementarprodukt lebenElementarProdukt = zielAntrag.GetLebenElementarProdukte().FirstOrDefault();
                    // Without a Leben elementary product on the target nothing is copied, even
                    // when the caller supplied a source person.
                    if (lebenElementarProdukt != null)
                    {
                        BT_VersichertePerson versichertePersonAusZiel = lebenElementarProdukt.VersichertePerson;
                        if (versichertePersonAusZiel != null)
                        {
                            // The target person is the first partner whose PartnerID matches,
                            // ignoring case; only that partner is modified.
                            BT_Partner partner = zielAntrag.Partner.Where(item => item.PartnerID.Equals(versichertePersonAusZiel.PartnerID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                            if (partner != null)
                            {
                                versichertePersonZiel = partner as BT_Person;
                            }
                        }
                    }

                    if (versichertePersonQuell != null && versichertePersonZiel != null)
                    {
                        // Partner numbers are copied first; the remaining fields follow the same
                        // set as in BestueckeVersicherungsnehmer.
                        versichertePersonZiel.PartnernummerVM = versichertePersonQuell.PartnernummerVM;
                        versichertePersonZiel.PartnernummerVU = versichertePersonQuell.PartnernummerVU;
                        // As for the policyholder, the target's StellungImBeruf is captured
                        // before Familienstand and Berufstaetigkeit are cleared.
                        BT_EnumStellungImBerufBasis neueStellungImBeruf = null;
                        if (versichertePersonZiel.Berufstaetigkeit != null)
                        {
                            neueStellungImBeruf = versichertePersonZiel.Berufstaetigkeit.StellungImBeruf;
                        }

                        // As in BestueckeVersicherungsnehmer, Familienstand ends up null because
                        // it is not taken from the source.
                        versichertePersonZiel.Familienstand = null;
                        versichertePersonZiel.Berufstaetigkeit = null;
                        versichertePersonZiel.Anrede = versichertePersonQuell.Anrede;
                        versichertePersonZiel.Geschlecht = versichertePersonQuell.Geschlecht;
                        versichertePersonZiel.Geburtsdatum_DateTime = versichertePersonQuell.Geburtsdatum_DateTime;
                        versichertePersonZiel.Name = versichertePersonQuell.Name;
                        versichertePersonZiel.Vorname = versichertePersonQuell.Vorname;
                        versichertePersonZiel.Titel = versichertePersonQuell.Titel;

                        versichertePersonZiel.Berufstaetigkeit = versichertePersonQuell.Berufstaetigkeit;
                        // The value captured from the target before the copy is applied to the
                        // occupation just taken from the source; it is null when the target had no
                        // Berufstaetigkeit.
                        versichertePersonZiel.SetStellungImBeruf(neueStellungImBeruf);
                        versichertePersonZiel.Steueridentifikationsnummer = versichertePersonQuell.Steueridentifikationsnummer;
                        versichertePersonZiel.BereitsKunde = versichertePersonQuell.BereitsKunde;

                        // Address and communication lists are replaced as a whole, in source
                        // order.
                        versichertePersonZiel.Anschrift.Clear();
                        foreach (var item in versichertePersonQuell.Anschrift)
                        {
                            versichertePersonZiel.Anschrift.Add(item);
                        }

                        versichertePersonZiel.Kommunikationsverbindung.Clear();
                        foreach (var item in versichertePersonQuell.Kommunikationsverbindung)
                        {
                            versichertePersonZiel.Kommunikationsverbindung.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //Logge den Fehler
                SYRIVO.Net.Global.Logging.Log4BT.Fehler(SYRIVO.Net.Global.Logging.BT_LogBereich.Applikation, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                
                // gebe die Ausnahme weiter nach oben.
                throw ex;
            }
        }

        /// <summary>
        /// Bestückt die Mitversicherte Person im leben Antrag im Zielantrag mit den Source Daten im Quellantrag
        /// </summary>
        /// <param name="zielAntrag">Der gesammelte Antrag</param>
        /// <param name="quellAntrag">Die Antragsteile neuer Antrag</param>
        public void BestueckeMitVersichertePerson(BT_Antrag zielAntrag, BT_Antrag quellAntrag, BT_Person mitversichertePerson)
        {
            // Follows the same steps as BestueckeVersichertePerson, but uses the
            // MitversichertePerson role of the first Leben elementary product and the optional
            // mitversichertePerson argument.
            try
            {
                lock (this.synchronisationLockBestueckeMitVersichertePerson)
                {
                    BT_ArgumentGuard.RequireNotNull(zielAntrag, "antragAusVorlage");
                    BT_ArgumentGuard.RequireNotNull(quellAntrag, "antragAusCSVParser");

                    BT_Person mitversichertePersonQuell = null;
                    BT_Person mitversichertePersonZiel = null;

                    // Wenn der Aufrufer die Mitversichertepersondaten schon liefer dann nehme diese. Sonst hole die aus den Antragsdaten aus Antragssammler
                    if (mitversichertePerson == null)
                    {
                        // Consulted only when no person is supplied; the first Leben elementary
                        // product's MitversichertePerson is the source role.
                        BT_Elementarprodukt lebenElementarProdukt1 = quellAntrag.GetLebenElementarProdukte().FirstOrDefault();

                        if (lebenElementarProdukt1 != null)
                        {
                            BT_MitversichertePerson versichertePersonAusQuelle = lebenElementarProdukt1.MitversichertePerson;
                            if (versichertePersonAusQuelle != null)
                            {
                                // A partner that is not a BT_Person leaves the source null, and
                                // nothing is copied.
                                BT_Partner partner = quellAntrag.Partner.Where(item => item.PartnerID.Equals(versichertePersonAusQuelle.PartnerID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                if (partner != null)
                                {
                                    mitversichertePersonQuell = partner as BT_Person;
                                }
                            }
                        }
                    }
                    else
                    {
                        mitversichertePersonQuell = mitversichertePerson;
                    }

                    // hole aus ziel Antrag Sammler
                    BT_Elementarprodukt lebenElementarProdukt = zielAntrag.GetLebenElementarProdukte().FirstOrDefault();

                    // A target without a Leben elementary product or without a
                    // MitversichertePerson role is left unchanged.
                    if (lebenElementarProdukt != null)
                    {
                        // Read from the first product only, matching the source side.
                        BT_MitversichertePerson versichertePersonAusZiel = lebenElementarProdukt.MitversichertePerson;
                        if (versichertePersonAusZiel != null)
                        {
                            BT_Partner partner = zielAntrag.Partner.Where(item => item.PartnerID.Equals(versichertePersonAusZiel.PartnerID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                            if (partner != null)
                            {
                                mitversichertePersonZiel = partner as BT_Person;
                            }
                        }
                    }

                    if (mitversichertePersonQuell != null && mitversichertePersonZiel != null)
                    {
                        // Unlike the other two methods, this one neither clears nor copies
                        // Familienstand, so the target keeps its own value.
                        mitversichertePersonZiel.PartnernummerVM = mitversichertePersonQuell.PartnernummerVM;
                        mitversichertePersonZiel.PartnernummerVU = mitversichertePersonQuell.PartnernummerVU;
                        mitversichertePersonZiel.Anrede = mitversichertePersonQuell.Anrede;
                        mitversichertePersonZiel.Geschlecht = mitversichertePersonQuell.Geschlecht;
                        mitversichertePersonZiel.Geburtsdatum_DateTime = mitversichertePersonQuell.Geburtsdatum_DateTime;
                        mitversichertePersonZiel.Name = mitversichertePersonQuell.Name;
                        mitversichertePersonZiel.Vorname = mitversichertePersonQuell.Vorname;
                        mitversichertePersonZiel.Titel = mitversichertePersonQuell.Titel;

                        // Taken before the next assignment replaces Berufstaetigkeit; it stays
                        // null when the target had no occupation and is then passed as null to
                        // SetStellungImBeruf.
                        BT_EnumStellungImBerufBasis neueStellungImBeruf = null;
                        if (mitversichertePersonZiel.Berufstaetigkeit != null)
                        {
                            neueStellungImBeruf = mitversichertePersonZiel.Berufstaetigkeit.StellungImBeruf;
                        }

                        // Berufstaetigkeit is overwritten directly, without the clearing step that
                        // the other two methods perform first.
                        mitversichertePersonZiel.Berufstaetigkeit = mitversichertePersonQuell.Berufstaetigkeit;
                        mitversichertePersonZiel.SetStellungImBeruf(neueStellungImBeruf);
                        mitversichertePersonZiel.Steueridentifikationsnummer = mitversichertePersonQuell.Steueridentifikationsnummer;
                        mitversichertePersonZiel.BereitsKunde = mitversichertePersonQuell.BereitsKunde;
                        // Anschrift and Kommunikationsverbindung are emptied and refilled from the
                        // source as in the other methods; an empty source leaves them empty.
                        mitversichertePersonZiel.Anschrift.Clear();
                        foreach (var item in mitversichertePersonQuell.Anschrift)
                        {
                            mitversichertePersonZiel.Anschrift.Add(item);
                        }

                        mitversichertePersonZiel.Kommunikationsverbindung.Clear();
                        foreach (var item in mitversichertePersonQuell.Kommunikationsverbindung)
                        {
                            mitversichertePersonZiel.Kommunikationsverbindung.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //Logge den Fehler
                SYRIVO.Net.Global.Logging.Log4BT.Fehler(SYRIVO.Net.Global.Logging.BT_LogBereich.Applikation, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                
                // gebe die Ausnahme weiter nach oben.
                throw ex;
            }
        }        
    }
}
