/*
 * Copies one partner's data into a host address segment, turning nullable values and enum names
 * into the fixed-width codes and single letters the host record uses. A natural person gets name,
 * nationality, birth date, sex, job, risk, marital status, PEP and smoker fields, plus a detailed
 * job profile when the main cover is a 29er tariff. A legal entity gets its name and fixed filler
 * values instead. Any partner then gets address, phone, beneficial-owner and foreign-tax fields.
 * The method reads class fields (antrag, hauptversicherung, versicherteperson,
 * versicherungsnehmer, produkt, sonderzeichenfuerName), so these must be set before it runs, and
 * it writes the class flags nameverkuerzt, strasseverkuerzt and auslaenderVn, auslaenderVp and
 * auslaenderMvp for later steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Security.Cryptography;
using System.Security.Permissions;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using Unfall;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;








namespace BT_LebenToHost
{
    public partial class BT_Hostdatenfuellen
    {
        #region Hostdaten füllen

       
       

       

         

         
        #region Methode für Adressdatensegment
        //Methode für die Adressbalken 01-03,07
        public void fuellenAdressdaten(BT_Partner partner, BT_Adressdatensegment adresse)
        {

            // With a null partner nothing on the segment is touched, not even the defaults below,
            // so the caller gets back whatever the segment already held.
            if (partner != null)
            {
                // Default PEP key; it is replaced further down only when this person is the
                // policyholder, so every other segment keeps "000".
                adresse.PEP_Schlueesel_VN = "000";

                //ISesso Hostfelder initialisieren
                adresse.Berufsgruppe = "000";
                // Nine-digit zero filler; it stays as is unless the 29er branch finds a cluster ID
                // for the job key.
                adresse.ClusterID = "000000000";
                // "000" means no reason for a changed job group; the 29er branch sets "001" or
                // "002" only when both job groups are known.
                adresse.Berufsgruppen_Aenderungsgrund = "000";
                // This and the next four defaults are only overwritten inside the 29er branch, and
                // only when a switch or if below matches, so any unmapped enum value is sent to
                // the host as "000".
                adresse.Leitungsfunktion = "000";
                adresse.Buerotaetigkeit = "000";
                adresse.Berufsstand = "000";
                adresse.Berufsausbildung = "000";
                adresse.Bildungsabschluss = "000";
                //Analog zu Adressdatensegment aus Mopro
                BT_Person person = partner as BT_Person;
                // A partner that is neither BT_Person nor BT_JuristischePerson skips both blocks
                // and only gets the address, phone and tax parts further down.
                if (person != null)
                {

                    // The name is rebuilt only when the segment already holds a non-empty name; an
                    // empty one stays empty.
                    if (!String.IsNullOrEmpty(adresse.Name))
                    {
                        if (String.IsNullOrEmpty(person.Titel))
                        {
                            // Builds "Name*Vorname" from the trimmed parts; for example Name
                            // "Weber " and Vorname " Jan" give "Weber*Jan" before special
                            // characters are replaced.
                            adresse.Name = ErsetztSonderzeichen((person.Name.Trim() + "*" + person.Vorname.Trim()), sonderzeichenfuerName);
                            //Doppelte Leerzeichen vermeiden
                            adresse.Name = adresse.Name.Replace("  ", " ");
                            // Only a flag is set here; the name itself is not cut, and Count()
                            // counts characters through LINQ, so 31 or more characters set
                            // nameverkuerzt.
                            nameverkuerzt = (adresse.Name.Count()>30);
                        }
                        else
                        {
                            // With a title the layout is "Name*Titel Vorname", e.g. "Weber*Dr.
                            // Jan"; the title itself is not trimmed, so its own spaces are cleaned
                            // up by the next replace.
                            adresse.Name = ErsetztSonderzeichen((person.Name.Trim() + "*" + person.Titel + " " + person.Vorname.Trim()), sonderzeichenfuerName);
                            //Doppelte Leerzeichen vermeiden
                            adresse.Name = adresse.Name.Replace("  ", " ");
                            // Same over-30 check as in the untitled case, so the flag always
                            // reflects the last name built.
                            nameverkuerzt = (adresse.Name.Count()>30);

                        }
                    }

                    // All nationality fields, including the integer kept per segment, are skipped
                    // when no nationality is given.
                    if (person.Staatsangehoerigkeit != null)
                    {
                        // The enum member name is used as text, not its numeric value.
                        var enumWert = person.Staatsangehoerigkeit.Value;
                        var enumText = enumWert.ToString();
                        // Only the part after the first underscore is copied, e.g. a member named
                        // "A_B" gives "B"; a name with no underscore, or one ending in it, leaves
                        // Staatsangehoerigkeit unchanged.
                        if (enumText.Contains("_") && enumText.Length > enumText.IndexOf("_") + 1)
                        {
                            adresse.Staatsangehoerigkeit = enumText.Substring(enumText.IndexOf("_") + 1);

                        }

                        // For German nationality, the free-text other nationality, when present,
                        // is used as the long text instead of the enum text.
                        if (person.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.DE && !String.IsNullOrEmpty(person.SonstigeStaatsangehoerigkeit)) //Deutschland
                        {
                            adresse.StaatsangehoerigkeitLangtext = person.SonstigeStaatsangehoerigkeit;
                        }
                        else
                        {
                            // Covers every non-DE value, and also DE when no other nationality
                            // text is given.
                            adresse.StaatsangehoerigkeitLangtext = BT_EnumToString.Staatsangehoerigkeit(person.Staatsangehoerigkeit);
                        }

                        //Staatsangehoerigkeit 
                        if (adresse.Segmentnummer == "01")
                        {
                            // The segment number decides which class field gets the numeric
                            // nationality: 01 fills auslaenderVn, 02 auslaenderVp, 03
                            // auslaenderMvp; any other number, such as 07, fills none of them.
                            auslaenderVn = KonvertiertStaatsangehoerigkeitzuinteger(person.Staatsangehoerigkeit);
                        }
                        if (adresse.Segmentnummer == "02")
                        {
                            auslaenderVp = KonvertiertStaatsangehoerigkeitzuinteger(person.Staatsangehoerigkeit);

                        }
                        if (adresse.Segmentnummer == "03")
                        {
                            auslaenderMvp = KonvertiertStaatsangehoerigkeitzuinteger(person.Staatsangehoerigkeit);
                        }

                    }

                    //Hostfeld, was nur in Host gebraucht wird und nichts im XML
                    adresse.Kundennummer = 0;


                    // Without a birth date both date fields keep their previous values.
                    if (person.Geburtsdatum_DateTime != null)
                    {
                        // Parsing "ddMMyy" as a number drops a leading zero: 5 March 1980 gives
                        // "050380" and then 50380.
                        adresse.Geburtsdatum = Convert.ToDouble(((DateTime)person.Geburtsdatum_DateTime).ToString("ddMMyy"));

                        // The long form stays a string, so it keeps eight digits, e.g. "05031980".
                        adresse.Geburtsdatum_Lang = ((DateTime)person.Geburtsdatum_DateTime).ToString("ddMMyyyy");

                    }

                    // Sex is the last character of the enum member name; a set Geschlecht always
                    // takes priority over Anrede.
                    if (person.Geschlecht != null)
                    {
                        adresse.Geschlecht = person.Geschlecht.Value.ToString().Substring((person.Geschlecht.Value.ToString().Length - 1), 1);

                    }
                    else if (person.Anrede != null)
                    {
                        // Anrede is used only when its member name contains 1, 2 or 3 anywhere;
                        // its last character then becomes the sex code, and otherwise Geschlecht
                        // is left unchanged.
                        if (person.Anrede.Value.ToString().Contains("1") ||
                            person.Anrede.Value.ToString().Contains("2") ||
                            person.Anrede.Value.ToString().Contains("3"))
                        {
                            adresse.Geschlecht = person.Anrede.Value.ToString().Substring((person.Anrede.Value.ToString().Length - 1), 1);
                        }
                    }


                    // Without job data the job key, job title and job position keep their earlier
                    // values.
                    if (person.Berufstaetigkeit != null)
                    {
                        // When a job title exists but no job key, the key is looked up from the
                        // title and then parsed as a number.
                        if (!String.IsNullOrEmpty(person.Berufstaetigkeit.Beruf) && String.IsNullOrEmpty(person.Berufstaetigkeit.Berufsschluessel))
                        {
                            adresse.Berufsschluessel = Convert.ToDouble(GetBerufsschluesselVonBeruf(person.Berufstaetigkeit.Beruf));
                        }
                        else if (String.IsNullOrEmpty(person.Berufstaetigkeit.Beruf) && String.IsNullOrEmpty(person.Berufstaetigkeit.Berufsschluessel))
                        {
                            // A fixed key is used when neither job title nor job key is given.
                            adresse.Berufsschluessel = 983204;
                        }
                        else
                        {
                            // Reached only when a job key string is present; it is parsed as
                            // given, whatever the job title says.
                            adresse.Berufsschluessel = Convert.ToDouble(person.Berufstaetigkeit.Berufsschluessel);
                        }
                        // The title is copied as is, so it can be null or empty here.
                        adresse.Berufsbezeichnung = person.Berufstaetigkeit.Beruf;

                        // Only the position's enum name is used here; its last two characters must
                        // be the code.
                        if (person.Berufstaetigkeit.StellungImBeruf != null)
                        {
                            var enumWert = person.Berufstaetigkeit.StellungImBeruf.Wert.ToString();
                            // Takes the last two characters, e.g. "Angestellter_01" gives "01"; a
                            // name shorter than two characters would throw.
                            adresse.Berufsstellung = enumWert.Substring(enumWert.Length - 2, 2);
                        }

                    }
                    // RisikoOK is "N" only when the first risk check exists, is not
                    // person-related, an application check exists, and either fragenAmPOS or
                    // ScanAntrag is true; every other path gives "J".
                    if (person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault() != null)
                    {
                        // Repeats the OfType/FirstOrDefault search, so the same first
                        // BT_Risikopruefung is checked each time.
                        if (person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault().ArtID != BT_ST_ArtRisikofragen.Personenbezogen)
                        {
                            // The application-level check comes from the class field antrag, so it
                            // is the same for every partner of that application.
                            if (antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault() != null)
                            {
                                // "== true" on a nullable flag treats null like false.
                                bool antragspruefung = antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault().fragenAmPOS == true;
                                if (antragspruefung)
                                { 
                                    // Questions handled at the point of sale mark the risk as not
                                    // OK for the host.
                                    adresse.RisikoOK = "N";
                               
                                }
                                else 
                                {
                                    // ScanAntrag is only consulted when fragenAmPOS is not true;
                                    // either being true gives "N".
                                    antragspruefung = antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault().ScanAntrag == true;
                                    if (antragspruefung)
                                    {
                                        // A scanned application also gives "N".
                                        adresse.RisikoOK = "N";
                                        
                                    }
                                    else
                                    {
                                        // Neither flag true, so the risk is OK.
                                        adresse.RisikoOK = "J";
                                    }
                                }
                            }
                            else
                            {
                                // No application check present, so the risk is OK.
                                adresse.RisikoOK = "J";
                            }
                        }
                        else
                        {
                            // Person-related risk questions give "J" without looking at the
                            // application.
                            adresse.RisikoOK = "J";
                        }
                    }
                    else
                    {
                        // No risk check at all also gives "J".
                        adresse.RisikoOK = "J";                       
                    }

                    // Only married or registered partnership gives "v"; every other or unknown
                    // status becomes "l".
                    if (person.IstVerheiratetInEingetragenerLebenspartnerschaft())
                    {
                        // "v" is for married or in a registered partnership.
                        adresse.Familienstand = "v";
                    }

                    else
                    {
                        // "l" is used for every other status, including unknown.
                        adresse.Familienstand = "l";
                    }

                    //Felder nicht in Host-Master-Schema für VN1
                    if (person.Geburtsland != null)
                    {
                        // Takes the text after the last underscore; with no underscore LastIndexOf
                        // returns -1, so the whole member name is copied.
                        adresse.Geburtsland = person.Geburtsland.Value.ToString().Substring((person.Geburtsland.Value.ToString().LastIndexOf("_") + 1));
                    }

                    

                    //PEP
                    if (antrag.IstVersicherungsnehmer(person)) //Bei einer Lebensversicherung ist nur der Vn PEP-relevant
                    {
                        // Three-state mapping of the nullable PEP flag: true gives "002", false
                        // gives "001", null leaves "000".
                        adresse.PEP_Schlueesel_VN =antrag.PersonMitPEP==true? "002" : antrag.PersonMitPEP == false ? "001": "000";
                    }


                    //Raucher-Kennzeichen

                    bool? nichtrauchen = IstKeinerRaucherNikotinKonsumer(versicherteperson);
                    // The smoker flag is read from the class field versicherteperson, not from
                    // this partner, so every segment gets the same value; true (non-smoker) gives
                    // "N", false gives "J", null a blank.
                    adresse.Raucher_Kennzeichen = nichtrauchen == true ? "N" : nichtrauchen == false ? "J" : " ";

                    
                    //29er
                    if (Ist29erTarif(hauptversicherung.Bezeichnung) && person.Berufstaetigkeit != null)
                    {
                        // Only the insured person or a co-insured person gets the job profile; a
                        // policyholder who is neither keeps the zero defaults.
                        if (hauptversicherung.IstVersichertePerson(person) || hauptversicherung.IstMitVersichertePerson(person))
                        {
                            // Stays null unless a job key exists, so without one the change-reason
                            // check below never fires and the reason stays "000".
                            BT_Berufkriterien besonderheiten = null;
                            string berufsgruppe; 
                            // The job group is looked up per product and partner ID, not taken
                            // from the job data.
                            berufsgruppe= GetBerufsgruppe(produkt, person.PartnerID);

                            // An empty lookup keeps the "000" default.
                            if (!String.IsNullOrEmpty(berufsgruppe))
                            {
                                // Passed to setPrefix with length 3 and fill "0".
                                adresse.Berufsgruppe = setPrefix(berufsgruppe, 3, "0");
                            }

                            //Verbindung zu Tarifierung
                            if (!String.IsNullOrEmpty(person.Berufstaetigkeit.Berufsschluessel))
                            {
                                //Berufsschlüssel ist vorhanden
                                besonderheiten = BT_Berufkriterien.CreateBySchluessel(person.Berufstaetigkeit.Berufsschluessel) ?? BT_Berufkriterien.Create(person.Berufstaetigkeit.Beruf);

                                // A missing cluster ID keeps the nine-zero default.
                                if (besonderheiten != null && besonderheiten.ClusterID != null)
                                {
                                    // Passed to setPrefix with length 9 and fill "0", to match the
                                    // nine-digit default.
                                    adresse.ClusterID = setPrefix(besonderheiten.ClusterID.Value, 9, "0");
                                }
                            }

                            // Both sides are compared as strings, with underscores removed from
                            // the criteria's group enum name; a mismatch gives "002".
                            if (besonderheiten != null && null != besonderheiten.Berufsgruppe && !String.IsNullOrEmpty(berufsgruppe) && berufsgruppe != (besonderheiten.Berufsgruppe).Wert.ToString().Replace("_", ""))
                            {
                                // "002": the product's job group differs from the one tied to the
                                // job key.
                                adresse.Berufsgruppen_Aenderungsgrund = "002";
                            }
                            else if (besonderheiten != null && null != besonderheiten.Berufsgruppe && !String.IsNullOrEmpty(berufsgruppe) && berufsgruppe == (besonderheiten.Berufsgruppe).Wert.ToString().Replace("_", ""))
                            {
                                // "001": both groups agree.
                                adresse.Berufsgruppen_Aenderungsgrund = "001";
                            }

                            // The premium class is set only for 29er tariffs and comes from the
                            // main cover's insured person.
                            adresse.Praemienklasse = hauptversicherung.GetRisikogruppeVp();


                            //Profidaten eintragen (HOST-RICHTIG)
                            switch (person.Berufstaetigkeit.Leitungsfunktion)
                            {
                                // Maps the leadership enum to three-digit host codes; a value with
                                // no case, including null, keeps "000".
                                case BT_ST_Leitungsfunktion.NichtLeitenderAngestellter_1:
                                    // "001": not a managing employee.
                                    adresse.Leitungsfunktion ="001";
                                    break;
                                // "002": direct supervisor.
                                case BT_ST_Leitungsfunktion.DirekteFuehrungskraft_2:
                                    // Host code for direct supervisor.
                                    adresse.Leitungsfunktion = "002";
                                    break;
                                // "003": middle manager.
                                case BT_ST_Leitungsfunktion.MittlererManagerMitFachdisziplinverantwortung_3:
                                    // Host code for middle manager.
                                    adresse.Leitungsfunktion = "003";
                                    break;
                                // "004": managing employee.
                                case BT_ST_Leitungsfunktion.LeitenderAngestellterBereichsleiterAbteilungsleiter_4:
                                    // Host code for managing employee.
                                    adresse.Leitungsfunktion = "004";
                                    break;


                                // Both upper management and self-employed fall through to "006",
                                // so no value writes "005".
                                case BT_ST_Leitungsfunktion.OberesManagementVorstand_6:
                                // Self-employed shares this case with upper management.
                                case BT_ST_Leitungsfunktion.Selbststaendig_5:
                                    // Shared code for both cases above.
                                    adresse.Leitungsfunktion = "006";
                                    break;
                            }

                            // Office share maps to "001" (50 % or more), "002" (under 50 %) or
                            // "003" (none); anything else keeps "000".
                            switch (person.Berufstaetigkeit.Buerotaetigkeit)
                            {
                                // Office work of 50 % or more.
                                case BT_ST_Buerotaetigkeit.Buerotaetigkeit_50bisUeber80Prozent_8:
                                    // Host code for mostly office work.
                                    adresse.Buerotaetigkeit = "001";
                                    // Ends the case.
                                    break;
                                // Office work under 50 %.
                                case BT_ST_Buerotaetigkeit.Buerotaetigkeit_unter50Prozent_9:
                                    // Host code for some office work.
                                    adresse.Buerotaetigkeit = "002";
                                    // Ends the case.
                                    break;
                                // No office work.
                                case BT_ST_Buerotaetigkeit.KeineBuerotaetigkeit_10:
                                    // Host code for no office work.
                                    adresse.Buerotaetigkeit = "003";
                                    // Ends the case.
                                    break;
                            }

                            // StellungImBeruf is compared against members of both the basic and
                            // the extended position enums; positions not listed keep "000", and no
                            // value writes "007".
                            if (person.Berufstaetigkeit.StellungImBeruf != null)
                            {
                                // Employee gives "001".
                                if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Angestellter_01)
                                {
                                    // Host code for employee.
                                    adresse.Berufsstand = "001";
                                }
                                // Public-sector employee gives "002".
                                if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23)
                                {
                                    // Host code for public-sector employee.
                                    adresse.Berufsstand = "002";
                                }

                                // Worker gives "003".
                                if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Arbeiter_02)
                                {
                                    // Host code for worker.
                                    adresse.Berufsstand = "003";
                                }

                                // Civil servant gives "004".
                                if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamter_03)
                                {
                                    // Host code for civil servant.
                                    adresse.Berufsstand = "004";
                                }

                                // Trainee civil servant gives "005".
                                if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamtenanwaerter_20)
                                {
                                    // Host code for trainee civil servant.
                                    adresse.Berufsstand = "005";
                                }
                                // Police and armed-forces positions share "006".
                                if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Polizist_51 || person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52)
                                {
                                    // Shared host code for both positions.
                                    adresse.Berufsstand = "006";
                                }
                                // Voluntary military service gives "008".
                                if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.FreiwilligWehrdienstleistende_62)
                                {
                                    // Host code for voluntary service.
                                    adresse.Berufsstand = "008";
                                }

                                // Self-employed gives "009".
                                if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Selbststaendiger_04)
                                {
                                    // Host code for self-employed.
                                    adresse.Berufsstand = "009";
                                }

                                // Freelancer gives "010".
                                if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Freiberufler_05)
                                {
                                    // Host code for freelancer.
                                    adresse.Berufsstand = "010";
                                }

                                // Freelance contributor gives "011".
                                if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.FreierMitarbeiter_12)
                                {
                                    // Host code for freelance contributor.
                                    adresse.Berufsstand = "011";
                                }

                                // Students, student teachers and pupils are grouped under "012".
                                if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Student_16 || person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Lehramtsstudent_55 || person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Schueler_07)
                                {
                                    // Shared host code for all three.
                                    adresse.Berufsstand = "012";
                                }

                                // Apprentice gives "013".
                                if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Auszubildender_17)
                                {
                                    // Host code for apprentice.
                                    adresse.Berufsstand = "013";
                                }
                                
                                // Unemployed gives "014".
                                if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Arbeitsloser_09)
                                {
                                    // Host code for unemployed.
                                    adresse.Berufsstand = "014";
                                }
                                // Not employed gives "015".
                                if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14)
                                {
                                    // Host code for not employed.
                                    adresse.Berufsstand = "015";
                                }

                            }


                            // Training enum members 14 to 21 map in order to "001" to "008";
                            // others keep "000".
                            switch (person.Berufstaetigkeit.BeruflicheAusbildung)
                            {
                                // Member 14 is the first code.
                                case BT_ST_BeruflicheAusbildung.ErsteAusbildung_QFassistentenausbildung_PraktikumderglStufe_14:
                                    // Host code "001".
                                    adresse.Berufsausbildung = "001";
                                    // Ends the case.
                                    break;
                                // Member 15.
                                case BT_ST_BeruflicheAusbildung.Anlernzeit_15:
                                    // Host code "002".
                                    adresse.Berufsausbildung = "002";
                                    // Ends the case.
                                    break;
                                // Member 16.
                                case BT_ST_BeruflicheAusbildung.Volontariat_16:
                                    // Host code "003".
                                    adresse.Berufsausbildung = "003";
                                    // Ends the case.
                                    break;
                                // Member 17.
                                case BT_ST_BeruflicheAusbildung.ErlernterBeruf_17:
                                    // Host code "004".
                                    adresse.Berufsausbildung = "004";
                                    // Ends the case.
                                    break;
                                // Member 18.
                                case BT_ST_BeruflicheAusbildung.Meister_18:
                                    // Host code "005".
                                    adresse.Berufsausbildung = "005";
                                    // Ends the case.
                                    break;
                                // Member 19.
                                case BT_ST_BeruflicheAusbildung.HandwerklicheAusbildung_19:
                                    // Host code "006".
                                    adresse.Berufsausbildung = "006";
                                    // Ends the case.
                                    break;
                                // Member 20.
                                case BT_ST_BeruflicheAusbildung.Technikerausbildung_20:
                                    // Host code "007".
                                    adresse.Berufsausbildung = "007";
                                    // Ends the case.
                                    break;
                                // Member 21, the last mapped value.
                                case BT_ST_BeruflicheAusbildung.Studium_21:
                                    // Host code "008".
                                    adresse.Berufsausbildung = "008";
                                    // Ends the case.
                                    break;
                            }

                            // Without education data the degree keeps "000".
                            if (person.Ausbildung != null)
                            {

                                // Degrees are grouped from highest to lowest, e.g. a university
                                // Master gives "001" and a Bachelor "002".
                                if (person.Ausbildung.HoechsterAbschluss != null)
                                {
                                    // Master, diploma and state exam degrees share the top code.
                                    if (person.Ausbildung.HoechsterAbschluss == BT_EnumBildungsabschlussBasis.MasterFachhochschule_09 ||
                                        person.Ausbildung.HoechsterAbschluss == BT_EnumBildungsabschlussBasis.StaatsexamenUniversitaet_13 ||
                                        person.Ausbildung.HoechsterAbschluss == BT_EnumBildungsabschlussBasis.DiplomMagister_12 ||
                                        person.Ausbildung.HoechsterAbschluss == BT_EnumBildungsabschlussBasis.DiplomFachhochschule_11 ||
                                        person.Ausbildung.HoechsterAbschluss == BT_EnumBildungsabschlussBasis.MasterUniversitaet_10)
                                    {
                                        // Highest degree group.
                                        adresse.Bildungsabschluss = "001";
                                    }
                                    else if (person.Ausbildung.HoechsterAbschluss == BT_EnumBildungsabschlussBasis.BachelorFachhochschule_07 ||
                                        person.Ausbildung.HoechsterAbschluss == BT_EnumBildungsabschlussBasis.BachelorUniversitaet_08)
                                    {
                                        // Bachelor group.
                                        adresse.Bildungsabschluss = "002";
                                    }
                                    else if (person.Ausbildung.HoechsterAbschluss == BT_EnumBildungsabschlussBasis.Abitur_06)
                                    {
                                        // Host code for Abitur.
                                        adresse.Bildungsabschluss = "003";
                                    }
                                    else if (person.Ausbildung.HoechsterAbschluss == BT_EnumBildungsabschlussBasis.Fachabitur_05)
                                    {
                                        // Host code for Fachabitur.
                                        adresse.Bildungsabschluss = "004";
                                    }
                                    else if (person.Ausbildung.HoechsterAbschluss == BT_EnumBildungsabschlussBasis.QualifizierterHauptschulabschluss_03 ||
                                        person.Ausbildung.HoechsterAbschluss == BT_EnumBildungsabschlussBasis.MittlereReife_04)
                                    {
                                        // Shared host code for those two.
                                        adresse.Bildungsabschluss = "005";
                                    }
                                    else if (person.Ausbildung.HoechsterAbschluss == BT_EnumBildungsabschlussBasis.Hauptschulabschluss_02)
                                    {
                                        // Host code for Hauptschulabschluss.
                                        adresse.Bildungsabschluss = "006";
                                    }
                                    else if (person.Ausbildung.HoechsterAbschluss == BT_EnumBildungsabschlussBasis.KeinAbschluss_01)
                                    {
                                        // Host code "007"; a degree value not listed here keeps
                                        // "000".
                                        adresse.Bildungsabschluss = "007";
                                    }

                                }

                            }
                        }
                    }




                }
                //Juristische Person
                BT_JuristischePerson juristischePerson = partner as BT_JuristischePerson;
                // For a legal entity the name is always rebuilt, whatever the segment held before.
                if (juristischePerson != null)
                {
                    // Works on a copy of the name, so the partner object keeps its text.
                    String verkuerzterName = juristischePerson.Name;
                    // The exact text "H & H" is swapped for a marker before special characters are
                    // replaced and restored afterwards, so it survives the replacement.
                    if (juristischePerson.Name.Contains("H & H"))
                    {
                        // Hides the exact substring from ErsetztSonderzeichen.
                        verkuerzterName = verkuerzterName.Replace("H & H", "ÄÄÄÄÄ");

                        // Special characters in the rest of the name are replaced as usual.
                        verkuerzterName = ErsetztSonderzeichen(verkuerzterName, sonderzeichenfuerName);
                        // Puts the original substring back.
                        verkuerzterName = verkuerzterName.Replace("ÄÄÄÄÄ", "H & H");
                    }
                    else
                    {
                        // Names without that substring are cleaned directly.
                        verkuerzterName = ErsetztSonderzeichen(verkuerzterName, sonderzeichenfuerName);
                    }
                    // Unlike the person branch, the name length is not checked, so nameverkuerzt
                    // is left unchanged.
                    adresse.Name = verkuerzterName;
                    
                    // Fixed values for legal entities: sex code "3", zero birth date and job key,
                    // and risk "J".
                    adresse.Geschlecht = "3";
                    // A legal entity has no birth date.
                    adresse.Geburtsdatum = 0;
                    // A legal entity has no job key.
                    adresse.Berufsschluessel = 0;
                    // The risk is always OK for a legal entity.
                    adresse.RisikoOK = "J";
                }
                // Only the first address is used; without one, postcode, town, street and country
                // keep their previous values.
                BT_Partneranschrift partneranschrift = partner.Anschrift.FirstOrDefault();
                if (partneranschrift != null)
                {

                    // Country code is taken from the country enum name.
                    if (partneranschrift.Land != null)
                    {

                        // The enum member name is used, not its number.
                        var enumWert = partneranschrift.Land.Value;
                        // Turned into text to split at the underscore.
                        var enumText = enumWert.ToString(); //Balken VN = TFT_Land_BRD
                        // Copies the text after the first underscore; a name without an underscore
                        // leaves Auslandskennzeichen unchanged.
                        if (enumText.Contains("_") && enumText.Length > enumText.IndexOf("_") + 1)
                        {
                            // Cut at the first underscore only.
                            adresse.Auslandskennzeichen = enumText.Substring(enumText.IndexOf("_") + 1);

                        }
                    }
                    // The postcode is stored as a number, so a leading zero is lost, e.g. "01067"
                    // becomes 1067; a non-numeric postcode throws FormatException.
                    adresse.Postleitzahl = Convert.ToDouble(partneranschrift.Postleitzahl);
                    // Town is copied without special-character replacement.
                    adresse.Ort = partneranschrift.Ort;
                    // Street and house number are joined with one space before the length check.
                    string strasse = (partneranschrift.Strasse + " " + partneranschrift.Hausnummer);
                    // Over 30 characters only sets strasseverkuerzt; the street is not cut here.
                    if (strasse.Count()>30)
                    {
                        // Once set, this flag is never cleared by this method.
                        strasseverkuerzt = true;
                    }
                    // The street uses "." as replacement set instead of sonderzeichenfuerName.
                    adresse.Strasse = ErsetztSonderzeichen(strasse, ".");
                }

                // Telefon  VN 1 = T1 = Balken VN


                adresse.Telefonnummer = TelefonnummerReinigung(partner.Telefon());
                //Wenn keine Telefonnummer gefüllt wird "empty" ausprobieren
                if (String.IsNullOrEmpty(adresse.Telefonnummer))
                {
                    // The fallback private phone list comes from the class field
                    // versicherungsnehmer, not from this partner, so any segment without a phone
                    // gets the policyholder's first private number.
                    List<string> telefonliste = versicherungsnehmer.GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.TelefonPrivat_2);
                    // An empty list leaves the phone empty.
                    if (telefonliste.Any())
                    {
                        // The first entry in the list is used and cleaned the same way.
                        adresse.Telefonnummer = TelefonnummerReinigung(telefonliste[0]);
                    }
                }

                //Wirtschaftlich Berechtigt, nur wenn nicht eigener VN 
                //Annahme: VN109_ Wirtschaftlich berechtigter wird im Antrag abegefragt
                //WirtschaftlichBerechtigt = 000 = Versicherungsnehmer 
                //WirtschaftlichBerechtigt = 001 = Wirt berechtigt
                adresse.WirtschaftlichBerechtigt = "000";

                //Prüfen ob Wirtschaftlich berechtigter gleich Versicherungsnehmer ist
                //Folgende Möglichkeiten: Versicherungsnehmer is wb (ist so) und VP = WB oder VN <> WB dann im Antrag unter WBDaten angegeben
                if (antrag.GetWirtschaftlichBerechtigten() == null && antrag.IstVersicherungsnehmer(partner) || antrag.GetWirtschaftlichBerechtigten() == partner)
                {
                    // && binds before ||, so the flag is "001" when no beneficial owner is
                    // recorded and this partner is the policyholder, or when this partner is the
                    // recorded beneficial owner.
                    adresse.WirtschaftlichBerechtigt = "001";
                }

                //Besteuerung Deutschlandberater 
                //Besteuerung Fatca
                
                //S STEUERPFKODE X(001) -> Steuerpflichtannahme -> nie|Ja|Nein
                    //Steuerpflicht ist NIE => nichts schreiben, trotz default false 
                    // Steuerpflicht Ja -> J
                    // Steuerpflicht Nein -> N

               //Besteuerung aus Deutschlandberater
                BT_Besteuerung besteuerung = partner.Besteuerung;
                // Inverted mapping: tax liability only in Germany false gives "J" (liable abroad),
                // true gives "N", and no tax data or a null flag gives a blank.
                adresse.SteuerpflichtigImAusland = besteuerung != null && besteuerung.SteuerpflichtNurInD != null ? (bool)besteuerung.SteuerpflichtNurInD == false ? "J" : "N" : " ";
                

                // Foreign tax residences are written into slots 0, 1 and 2; further entries are
                // ignored.
                if (besteuerung != null && besteuerung.SteuerdatenImAusland.Count > 0)
                {
                    // Slot index into the segment's Steueransaessigkeiten.
                    int indexSteueransaessigkeit = 0;
                    //Anzahl max 3
                    foreach (BT_SteuerdatenImAusland steuerdatenImAusland in besteuerung.SteuerdatenImAusland)
                    {
                        // Without a country the slot's country code keeps its previous value, but
                        // the tax number is still written.
                        if (steuerdatenImAusland.Land != null)
                        {
                            // Country enum member name, as elsewhere.
                            var enumWert = steuerdatenImAusland.Land.Value;
                            // Turned into text to split at the underscore.
                            var enumText = enumWert.ToString(); 
                            // Takes the text after the last underscore, or the whole name if there
                            // is none.
                            adresse.Steueransaessigkeiten[indexSteueransaessigkeit].Laenderkennzeichen = enumText.Substring(enumText.LastIndexOf("_") + 1);
                        }
                        // The tax number is copied even when it is null or empty.
                        adresse.Steueransaessigkeiten[indexSteueransaessigkeit].SteuernummerImAuslanad = steuerdatenImAusland.Steuernummer;
                        // The check runs after slot 2 is filled, so at most three entries are
                        // written.
                        if (indexSteueransaessigkeit == 2)
                        {
                            //Loop beenden, wenn drittes Land ausgefüllt wird (max für HOST anzahl)
                            break;
                        }
                        // Moves to the next slot only while fewer than three entries have been
                        // written.
                        indexSteueransaessigkeit++;
                    }
                }

            }


        }
       #endregion
        #endregion
    }


}
