/*
 * Builds file names for generated output: two fixed list names, plus Bestandsaktion result names
 * whose layout is chosen by the Antrag's AusgabeDateiNameFormat. Each builder takes the
 * policyholder from ZielPerson, which wraps the Antrag in a new BT_Leben. It then joins the
 * non-empty parts with underscores and appends DateTime.Now. Each finished name goes through
 * BT_Dateiname.LiefereValidenDateinamen. The prefixed layouts fall back to a new GUID when they
 * have no name parts. Errors in the Antrag-based methods are logged and rethrown.
 */
#region Using Directives

using System;
using System.Linq;
using System.Reflection;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global.Logging;

#endregion

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// BT_BestandsaktionLebenAktionsDateiNamenGenerierung
    /// </summary>
    public class BT_BestandsaktionLebenAktionsDateiNamenGenerierung
    {
        /// <summary>
        /// Angebotsliste Dateiname
        /// </summary>
        private const string AngebotsListeDateiName = "Angebotsliste";

          /// <summary>
        /// FehlerUndHinweiseliste Dateiname
        /// </summary>
        private const string FehlerUndHinweiseListeDateiName = "Fehler_und_Hinweise";


        /// <summary>
        /// Generiert den Dateinamen für die Angebotsliste
        /// </summary>
        public string GeneriereDateiNameAngebotsListe()
        {

            // DateTime.Now.ToString() follows the current culture and can contain characters such
            // as ':' or '/'. That is why the whole string goes through LiefereValidenDateinamen.
            return BT_Dateiname.LiefereValidenDateinamen(AngebotsListeDateiName + "_" + DateTime.Now.ToString());


        }



        /// <summary>
        /// Generiert den Dateinamen für die Fehler- und Hinweiseliste
        /// </summary>
        public string GeneriereDateiNameFehlerUndHinweiseListe()
        {
            // Built the same way as the Angebotsliste name, with a different fixed prefix.
            return BT_Dateiname.LiefereValidenDateinamen(FehlerUndHinweiseListeDateiName + "_" + DateTime.Now.ToString());
        }

        /// <summary>
        /// Generiert Dateinamen von einer Bestandsaktion
        /// </summary>
        /// <returns>Dateiname ohne Erweiterung</returns>
        public string GeneriereDateiName(BT_Antrag antrag, bool istkorrigert)
        {
            try
            {
                // If BestandsaktionDaten() returns null, no branch runs and the caller gets an
                // empty string.
                string resultName = string.Empty;

                var aktionsOptionen = antrag.BestandsaktionDaten();

                if (aktionsOptionen != null)
                {

                    // Picks the layout. istkorrigert reaches only the default layout, so the
                    // prefixed layouts never carry the correction marker.
                    switch (aktionsOptionen.AusgabeDateiNameFormat)
                    {

                        case BT_ST_BestandsaktionAusgabeDateiNameFormat.MitVorgestellterAgenturnummer:
                            resultName = DateinameAuspraegungMitVorgestellterAgenturnummer(antrag);
                            break;
                        case BT_ST_BestandsaktionAusgabeDateiNameFormat.MitVorgestellterFremdKZ:
                            resultName = DateinameAuspraegungMitVorgestellterFremdKZ(antrag);
                            break;
                        case BT_ST_BestandsaktionAusgabeDateiNameFormat.MitVorgestellterVSNR:
                            resultName = DateinameAuspraegungMitVorgestellterVSNR(antrag);
                            break;
                        default:
                            // Any format not listed above, including the default enum value, uses
                            // the customer-number layout from LiefereDateinamen.
                            resultName = LiefereDateinamen(antrag, false, istkorrigert);
                            break;


                    }

                }

                return resultName;
            }
            catch (Exception e)
            {

                Log4BT.Fehler(BT_LogBereich.BT_BL_Tarifierung, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                // The error is logged and rethrown, so a failed name never silently becomes an
                // empty one.
                throw e;
            }
        }

        /// <summary>
        /// Ersetzt illegelae Sonderzeichen zu einem gueltigen Dateinamen.
        /// </summary>
        /// <param name="input">der Dateiname der ueberprueft werden soll.</param>
        /// <returns>gueltiger Dateiname.</returns>
        public string ValidiereDateiname(string input)
        {
            // This is a thin wrapper that lets callers clean names they build themselves with the
            // same rule as the generated names.
            return BT_Dateiname.LiefereValidenDateinamen(input);
        }


        /// <summary>
        /// Löied von einem Antrag den Dateinamen entsprechend der nvg-Vorgaben  
        /// </summary>
        /// <param name="antrag">Antrag</param>
        /// <param name="mitVertragsnummer">Flag ob Versicherungsschein als Dateinamen verwendet werden soll</param>
        /// <param name="istkorrigiert">Flag ob eine Empfehlungskorrektur vorliegt (wird an den Dateinamen angehängt)</param>
        /// <returns>Dateiname</returns>
        private string LiefereDateinamen(BT_Antrag antrag, bool mitVertragsnummer, bool istkorrigiert)
        {
            try
            {

                string result = string.Empty;
                BT_Person person = null;


                // Unlike the prefixed layouts, this one returns an empty string instead of a GUID
                // when the Antrag or the policyholder is missing.
                if (antrag == null)
                    return string.Empty;


                person = ZielPerson(antrag);


                if (person == null)
                    return string.Empty;

                // The optional customer-number prefix is written with the literal text "KD.-Nr. "
                // in front of it.
                if (!string.IsNullOrEmpty(antrag.BestandsaktionDaten().Kundensatznummer))
                    result = "KD.-Nr. " + antrag.BestandsaktionDaten().Kundensatznummer;


                if (!string.IsNullOrEmpty(person.Name))
                {
                    // An underscore is inserted only when something already precedes it, so the
                    // name never starts with "_".
                    if (!string.IsNullOrEmpty(result))
                        result = result + "_" + person.Name;
                    else
                        result = result + person.Name;
                }

                if (!string.IsNullOrEmpty(person.Vorname))
                {
                    if (!string.IsNullOrEmpty(result))
                        result = result + "_" + person.Vorname;
                    else
                        result = result + person.Vorname;
                }


                // Taken together, the branches add the correction marker when istkorrigiert is
                // true or BerufAngepasst is true. A null BerufAngepasst, or null Bestandsaktion
                // data, counts as not adapted.
                if (antrag.BestandsaktionDaten() != null)
                {

                    if (antrag.BestandsaktionDaten().BerufAngepasst != null)
                    {
                        if (istkorrigiert || antrag.BestandsaktionDaten().BerufAngepasst.Value)
                        {
                            result = result + "_" + "(Korrektur(en) enthalten)";
                        }


                    }
                    else if (istkorrigiert)
                    {
                        result = result + "_" + "(Korrektur(en) enthalten)";
                    }
                }
                else if(istkorrigiert)
                {
                    result = result + "_" + "(Korrektur(en) enthalten)";
                }


                // Example: customer number 4711, Name A, Vorname B and no correction give "KD.-Nr.
                // 4711_A_B_" followed by the timestamp, before validation. Unlike the prefixed
                // layouts, the space inside the timestamp is not replaced here.
                if (!string.IsNullOrEmpty(result))
                    result = result + "_" + DateTime.Now.ToString();
                else
                    result = result + DateTime.Now.ToString();


                return BT_Dateiname.LiefereValidenDateinamen(result);
            }
            catch (Exception e)
            {
                Log4BT.Fehler(BT_LogBereich.BT_BL_Tarifierung, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw e;
            }
        }


        /// <summary>
        /// Holt die Person an die Empfehlung gesendet werden soll
        /// </summary>
        /// <remarks>Diese ist der der Versicherungsnehmer!</remarks>
        /// <returns>Partner der die Empfehlung bekommen soll</returns>
        private BT_Person ZielPerson(BT_Antrag antrag)
        {
            try
            {
                BT_ArgumentGuard.RequireNotNull(antrag, "antrag");

                // A new BT_Leben is built on every call. The result can be null, and each caller
                // checks for that.
                BT_Leben leben = new BT_Leben(antrag);


                return leben.VersicherungsNehmerAlsPerson;


            }
            catch (Exception e)
            {
                Log4BT.Fehler(BT_LogBereich.BT_BL_Tarifierung, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw e;
            }
        }



        /// <summary>
        /// Layout with the agency number first: Betreuung of the first Vermittler's
        /// Niederlassungsdaten, then the policyholder's Name and Vorname, then the timestamp.
        /// </summary>
        private string DateinameAuspraegungMitVorgestellterAgenturnummer(BT_Antrag antrag)
        {
            try
            {

                string filename = string.Empty;
                string agenturnummer = string.Empty;

                BT_ArgumentGuard.RequireNotNull(antrag, "antrag");

                var vermittler = antrag.Vermittler.FirstOrDefault();

                if (vermittler != null && vermittler.Niederlassungsdaten != null)
                {
                    // If there is no Vermittler or no Niederlassungsdaten, the agency part is
                    // simply left out.
                    agenturnummer = vermittler.Niederlassungsdaten.Betreuung;
                }


                BT_Person person = null;
                person = ZielPerson(antrag);

                if (!string.IsNullOrEmpty(agenturnummer))
                    filename = agenturnummer;

                if (person != null)
                {

                    if (!string.IsNullOrEmpty(person.Name))
                    {
                        if (!string.IsNullOrEmpty(filename))
                            filename = filename + "_" + person.Name;
                        else
                            filename = person.Name;
                    }

                    if (!string.IsNullOrEmpty(person.Vorname))
                    {

                        if (!string.IsNullOrEmpty(filename))
                            filename = filename + "_" + person.Vorname;
                        else
                            filename = person.Vorname;
                    }
                }

                if (string.IsNullOrEmpty(filename))
                {
                    // A new GUID keeps the name from being only the timestamp when no part is
                    // available.
                    filename = System.Guid.NewGuid().ToString();
                }


                // Spaces in the timestamp become underscores here before validation, so date and
                // time are joined by "_".
                filename = filename + "_" + DateTime.Now.ToString().Replace(" ", "_");


                return BT_Dateiname.LiefereValidenDateinamen(filename);

            }
            catch (Exception e)
            {

                Log4BT.Fehler(BT_LogBereich.BT_BL_Tarifierung, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw e;
            }
        }



        /// <summary>
        /// Same layout as the agency variant, but the prefix is the policyholder's PartnernummerVM.
        /// </summary>
        private string DateinameAuspraegungMitVorgestellterFremdKZ(BT_Antrag antrag)
        {
            try
            {
                string filename = string.Empty;
                BT_Person person = null;
                BT_ArgumentGuard.RequireNotNull(antrag, "antrag");

                person = ZielPerson(antrag);

                if (person != null)
                {
                    if (!string.IsNullOrEmpty(person.PartnernummerVM))
                    {
                        // PartnernummerVM starts the name; Name and Vorname follow only if
                        // present.
                        filename = person.PartnernummerVM;
                    }

                    if (!string.IsNullOrEmpty(person.Name))
                    {
                        if (!string.IsNullOrEmpty(filename))
                            filename = filename + "_" + person.Name;
                        else
                            filename = person.Name;
                    }

                    if (!string.IsNullOrEmpty(person.Vorname))
                    {

                        if (!string.IsNullOrEmpty(filename))
                            filename = filename + "_" + person.Vorname;
                        else
                            filename = person.Vorname;
                    }

                }

                if (string.IsNullOrEmpty(filename))
                {
                    filename = System.Guid.NewGuid().ToString();
                }

                filename = filename + "_" + DateTime.Now.ToString().Replace(" ", "_");


                return BT_Dateiname.LiefereValidenDateinamen(filename);
            }
            catch (Exception e)
            {

                Log4BT.Fehler(BT_LogBereich.BT_BL_Tarifierung, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw e;
            }
        }




        /// <summary>
        /// Layout with the contract number first: the Versicherungsscheinnummer, then Name, Vorname
        /// and the occupation group.
        /// </summary>
        private string DateinameAuspraegungMitVorgestellterVSNR(BT_Antrag antrag)
        {

            try
            {
                string filename = string.Empty;
                BT_Person person = null;
                BT_ArgumentGuard.RequireNotNull(antrag, "antrag");

                person = ZielPerson(antrag);


                if (antrag.VorNebenVersicherung != null)
                {
                    var vorNebenVersicherung = antrag.VorNebenVersicherung.FirstOrDefault();

                    if (vorNebenVersicherung != null)
                    {
                        // Only the first VorNebenVersicherung and its first Vertragsnummer are
                        // used for the prefix.
                        filename = vorNebenVersicherung.Vertragsnummer.FirstOrDefault().Versicherungsscheinnummer;
                    }
                }

                if (person != null)
                {
                    if (!string.IsNullOrEmpty(person.Name))
                    {
                        if (!string.IsNullOrEmpty(filename))
                            filename = filename + "_" + person.Name;
                        else
                            filename = person.Name;
                    }

                    if (!string.IsNullOrEmpty(person.Vorname))
                    {

                        if (!string.IsNullOrEmpty(filename))
                            filename = filename + "_" + person.Vorname;
                        else
                            filename = person.Vorname;
                    }

                    if (person.Berufstaetigkeit != null)
                    {

                        // The occupation group is looked up from the occupation key, and its value
                        // is appended only when the whole lookup chain is non-null.
                        BT_Berufkriterien berufKriterien = BT_Berufkriterien.CreateBySchluessel(person.Berufstaetigkeit.Beruf);

                        if (berufKriterien!=null && berufKriterien.Berufsgruppe != null && berufKriterien.Berufsgruppe.Wert != null)
                        {
                            if (!string.IsNullOrEmpty(filename))
                                filename = filename + "_" + berufKriterien.Berufsgruppe.Wert.ToString();
                            else
                                filename = berufKriterien.Berufsgruppe.Wert.ToString();
                        }



                    }
                }

                if (string.IsNullOrEmpty(filename))
                {
                    filename = System.Guid.NewGuid().ToString();
                }

                // Example: number 123, Name A, Vorname B and group value 2 give "123_A_B_2_" plus
                // the timestamp with its spaces replaced by underscores.
                filename = filename + "_" + DateTime.Now.ToString().Replace(" ", "_");


                return BT_Dateiname.LiefereValidenDateinamen(filename);
            }
            catch (Exception e)
            {

                Log4BT.Fehler(BT_LogBereich.BT_BL_Tarifierung, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw e;
            }
        }



    

        /// <summary>
        /// Ermittelt den Standarddateinamen.
        /// </summary>
        /// <param name="antrag">Antrag</param>
        /// <param name="istkorrigiert">istkorrigiert</param>
        /// <returns>Standard-Dateiname</returns>
        private string DateinameAuspraegungStandard(BT_Antrag antrag, bool istkorrigiert)
        {

            // Gives the same result as the default branch of GeneriereDateiName: the
            // customer-number layout with the given correction flag.
            return LiefereDateinamen(antrag, false, istkorrigiert);

        }


    }
}
