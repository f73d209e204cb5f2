/*
 * Builds the BU scoring data printed for a life product. It produces a slash-separated key in
 * parentheses that describes a person's occupation status, training, schooling, office work,
 * leadership role and smoker status. It also decides whether the scoring questions are printed at
 * all. The key builder takes its first slot from the occupation-status mapper and fills the other
 * slots from its own enum switches. The print decision resolves the product's main insurance,
 * insured person and co-insured person from the base class PartnerListe. It then walks an ordered
 * chain of exclusions and inclusions, followed by a final occupation-class check.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Partner;


namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
	{

        #region Scoring-Informationen
        /// <summary>
        /// Builds a six-slot key such as "(1/3/3/3/4/n)". A null person yields an empty string;
        /// otherwise the parentheses and all five slashes are present. Slots one to five stay empty
        /// when their source value is missing. They hold "-" when a value is set but not listed. A
        /// partly filled person therefore gives something like "(5//3///j)". The first slot can
        /// have one or two digits, so slots must be located by the slashes, not by character
        /// offsets.
        /// </summary>
        public string LiefereVariableBT000_BU_Z17_ScoringSchlüssel(BT_Person _person)
        {
            if (_person == null)
            {
                return "";
            }
            // The opening parenthesis is added only after the null check, so a null person gives
            // "" rather than "()".
            string retVal = "(";

            //Erste Stelle 

            if (_person != null && _person.Berufstaetigkeit != null && _person.Berufstaetigkeit.StellungImBeruf != null)
            {
                // Appends a one- or two-digit code, "-" for an unlisted base status, or nothing
                // when the status is missing.
                retVal += LiefereStellungImBerufAlsSchluessel(_person);

            }
            retVal += "/";

            //Zweite Stelle
            if (_person != null && _person.Berufstaetigkeit != null)
            {
                // A missing value leaves slot two empty; a value outside the listed training
                // levels yields "-".
                if (_person.Berufstaetigkeit.BeruflicheAusbildung.HasValue)
                {
                    switch (_person.Berufstaetigkeit.BeruflicheAusbildung.Value)
                    {
                        case BT_ST_BeruflicheAusbildung.OhneAbschluss: { retVal += "1"; } break;
                        case BT_ST_BeruflicheAusbildung.AnlernberufAbgeschlossen: { retVal += "2"; } break;
                        case BT_ST_BeruflicheAusbildung.LehreAbgeschlossen: { retVal += "3"; } break;
                        case BT_ST_BeruflicheAusbildung.FachschulabschlussBFS: { retVal += "4"; } break;
                        case BT_ST_BeruflicheAusbildung.BachelorAbgeschlossen: { retVal += "5"; } break;
                        case BT_ST_BeruflicheAusbildung.Master: { retVal += "6"; } break;
                        case BT_ST_BeruflicheAusbildung.Diplom: { retVal += "7"; } break;
                        case BT_ST_BeruflicheAusbildung.Promotion: { retVal += "8"; } break;
                        default: { retVal += "-"; } break;
                    }
                }
            }

            retVal += "/";

            //Dritte Stelle
            if (_person != null && _person.Ausbildung != null && _person.Ausbildung.HoechsterAbschluss != null)
            {
                // Wert is read as the base schooling enum, and several levels share a code. For
                // example, Hauptschulabschluss and Sonderschulabschluss both give "1", and
                // Universitaetsabschluss and Fachhochschulabschluss both give "5".
                switch ((BT_STE_BildungsabschlussBasis)_person.Ausbildung.HoechsterAbschluss.Wert)
                {
                    case BT_STE_BildungsabschlussBasis.KeinAbschluss_01:
                    case BT_STE_BildungsabschlussBasis.Hauptschulabschluss_02:
                    case BT_STE_BildungsabschlussBasis.QualifizierenderHauptschulabschluss:
                    case BT_STE_BildungsabschlussBasis.Volksschulabschluss:
                    case BT_STE_BildungsabschlussBasis.Sonderschulabschluss:
                    case BT_STE_BildungsabschlussBasis.SonstigerAbschluss: { retVal += "1"; } break;
                    case BT_STE_BildungsabschlussBasis.MittlererAbschluss:
                    case BT_STE_BildungsabschlussBasis.PolytechnischeOberschule: { retVal += "2"; } break;
                    case BT_STE_BildungsabschlussBasis.Abitur_06: { retVal += "3"; } break;
                    case BT_STE_BildungsabschlussBasis.AnderersAbgeschlossenesFachhochschulstudium: { retVal += "4"; } break;
                    case BT_STE_BildungsabschlussBasis.Universitaetsabschluss:
                    case BT_STE_BildungsabschlussBasis.Fachhochschulabschluss: { retVal += "5"; } break;
                    case BT_STE_BildungsabschlussBasis.Bachelor1: { retVal += "6"; } break;
                    case BT_STE_BildungsabschlussBasis.Master1: { retVal += "7"; } break;
                    default: { retVal += "-"; } break;
                }
            }

            retVal += "/";

            //Vierte Stelle
            if (_person != null && _person.Berufstaetigkeit != null)
            {
                if (_person.Berufstaetigkeit.Buerotaetigkeit.HasValue)
                {
                    // The code rises with the share of office work: Nein gives "1",
                    // WechselndPartialweise "2" and Ja "3".
                    switch (_person.Berufstaetigkeit.Buerotaetigkeit.Value)
                    {
                        case BT_ST_Buerotaetigkeit.Ja: { retVal += "3"; } break;
                        case BT_ST_Buerotaetigkeit.WechselndPartialweise: { retVal += "2"; } break;
                        case BT_ST_Buerotaetigkeit.Nein: { retVal += "1"; } break;
                        default: { retVal += "-"; } break;
                    }
                }
            }

            retVal += "/";
           
            //Fünfte Stelle
            if (_person != null && _person.Berufstaetigkeit != null)
            {
                if (_person.Berufstaetigkeit.Leitungsfunktion.HasValue)
                {
                    // Codes run from "1" for GeschaeftsfuehrerUnangemeldet to "6" for no
                    // leadership role, with "-" for any other value.
                    switch (_person.Berufstaetigkeit.Leitungsfunktion.Value)
                    {
                        case BT_ST_Leitungsfunktion.GeschaeftsfuehrerUnangemeldet: { retVal += "1"; } break;
                        case BT_ST_Leitungsfunktion.GeschaeftsfuehrerAngemeldet: { retVal += "2"; } break;
                        case BT_ST_Leitungsfunktion.FuehrungMindestens2Ebenen: { retVal += "3"; } break;
                        case BT_ST_Leitungsfunktion.FuehrungBisMax1Ebene: { retVal += "4"; } break;
                        case BT_ST_Leitungsfunktion.ProjektleitungOhneWeitereVollmachten: { retVal += "5"; } break;
                        case BT_ST_Leitungsfunktion.Nein: { retVal += "6"; } break;
                        default: { retVal += "-"; } break;
                    }
                }
            }

            retVal += "/";

            //Sechste Stelle (Nichtraucher)
            BT_Risiko _risiko = _person.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
            // Only the first BT_Risiko among the additional partner data is used. Nichtraucher
            // equal to true gives "n" and any other value gives "j". Slot six is the only slot
            // that falls back to "-" when its source is missing.
            if(_risiko != null)
            {
                if (_risiko.Nichtraucher == true) { retVal += "n"; }
                else{ retVal += "j"; }
            }
           
            else
            {
                retVal += "-";
            }


            retVal += ")";

            return retVal;
        }


        /// <summary>
        /// Maps a person's occupation status to the code for the key's first slot. The extended
        /// statuses are tested by equality first; for example, Lehramtsstudent_55 gives "12" and
        /// Akademiker_59 gives "15". Every other status is mapped by casting Wert to the base enum.
        /// The result is an empty string when the person, occupation or status is missing, and "-"
        /// for a base value that is not listed.
        /// </summary>
        public string LiefereStellungImBerufAlsSchluessel (BT_Person _person)
        {
            string retVal = "";


            if (_person != null && _person.Berufstaetigkeit != null && _person.Berufstaetigkeit.StellungImBeruf != null)
            {
                if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SelbstaendigNeugruendung_56)
                {
                    retVal += "9";
                }

                else if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Berufssoldat_57)
                {
                    retVal += "6";
                }

                else if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Zeitsoldat_58)
                {
                    retVal += "6";
                }

                else if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Akademiker_59)
                {
                    retVal += "15";
                }

                else if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.BeamterAufProbe_60)
                {
                    retVal += "5";
                }

                else if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.BeamterAufWiderruf_61)
                {
                    retVal += "5";
                }

                else if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Polizist_51)
                {
                    retVal += "6";
                }

                else if(_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52 )
                {
                    retVal += "6";
                }

                else if(_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53)
                {
                    retVal += "9";
                }

                else if(_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SelbststaendigVersorgungswerk_54)
                {
                    retVal += "9";
                }

                else if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Lehramtsstudent_55)
                {
                    retVal += "12";
                }

                else if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.FreiwilligWehrdienstleistende_62)
                {
                    retVal += "8";
                }

                else
                {
                    // Fallback for statuses not matched above. Self-employed variants, pupils, the
                    // unemployed, private persons and Sonstiges_99 are grouped under "15". The
                    // extended self-employed statuses earlier give "9" instead.
                    switch ((BT_STE_StellungImBerufBasis)_person.Berufstaetigkeit.StellungImBeruf.Wert)
                    {
                        case BT_STE_StellungImBerufBasis.Angestellter_01:
                        case BT_STE_StellungImBerufBasis.AngestellteRImOeffentlichen_23: { retVal += "1"; } break;
                        case BT_STE_StellungImBerufBasis.LeitenderAngestillter: { retVal += "2"; } break;
                        case BT_STE_StellungImBerufBasis.Arbeiter_02: { retVal += "3"; } break;
                        case BT_STE_StellungImBerufBasis.Auszubildender_17: { retVal += "4"; } break;
                        case BT_STE_StellungImBerufBasis.BeamterAufLebenszeit: { retVal += "5"; } break;
                        case BT_STE_StellungImBerufBasis.BeamterAufZeit: 
                        case BT_STE_StellungImBerufBasis.ArbeiterImOeffentlichenDienst: { retVal += "7"; } break;
                        case BT_STE_StellungImBerufBasis.BetriebsratVorstandJAV: 
                        case BT_STE_StellungImBerufBasis.Pastor: {retVal = "8"; } break;
                        case BT_STE_StellungImBerufBasis.Doktorand: { retVal += "9"; } break;
                        case BT_STE_StellungImBerufBasis.Freiberufler_05: { retVal += "10"; } break;
                        case BT_STE_StellungImBerufBasis.Heimarbeiter: { retVal += "11"; } break;
                        case BT_STE_StellungImBerufBasis.RentnerPensionaer_06: 
                        case BT_STE_StellungImBerufBasis.HausfrauMann_08: { retVal += "12"; } break;
                        case BT_STE_StellungImBerufBasis.Referendar: { retVal += "13"; } break;
                        case BT_STE_StellungImBerufBasis.Student_16: { retVal += "14"; } break;
                        case BT_STE_StellungImBerufBasis.SelbststaendigMitMAAchtungStb: 
                        case BT_STE_StellungImBerufBasis.SelbststaendigOhneMAAchtungStb: 
                        case BT_STE_StellungImBerufBasis.SelbststaendigeLehrerDozenten: 
                        case BT_STE_StellungImBerufBasis.Schueler_07: 
                        case BT_STE_StellungImBerufBasis.Nichterwerbstaetig:
                        case BT_STE_StellungImBerufBasis.Arbeitsloser_09:
                        case BT_STE_StellungImBerufBasis.Privatier:
                        case BT_STE_StellungImBerufBasis.Sonstiges_99: { retVal += "15"; } break;
                        default: { retVal += "-"; } break;

                    }
                }

            }

            return retVal;
        
        }

        /// <summary>
        /// Decides whether the BU scoring questions are printed for a product. The first matching
        /// branch of the chain decides. IstSgu, IstSbuS or IstIbuS on the main insurance, and
        /// student or pupil BU cover for either person, all exclude. IstSbu or IstIbu, HatBuz,
        /// HatBuz or HatBuzC for the insured person, or HatUnfallBUZvsUR include. If no branch
        /// matches, the result stays false. An included product is still excluded when the insured
        /// person's Beruf text names an occupation class.
        /// </summary>
        public bool ScoringFragenAndrucken(BT_Produkt _prod)
        {
            BT_Elementarprodukt _helv = _prod.GetHauptVersicherung();
            // Both persons come from the base class PartnerListe. The co-insured person may be
            // null, and each later use of it or its cover checks for that first.
            BT_Person _versPersonHV = _prod.GetVersichertePersonHV(base.PartnerListe);
            BT_Person _mitVersPersonHV = _prod.GetMitVersichertePersonHV(base.PartnerListe);

            //bei HV versPersonHV
            BT_ArbeitskraftAbsicherung _baarroraoro = _prod.GetBuzRenteROderRaOderRd(_versPersonHV);
            // Cover for the insured person is looked up in a fixed order:
            // GetBuzRenteROderRaOderRd, then GetBeitragsbefreiungB, then GetBeitragsbefreiungBp.
            // Each later lookup runs only while nothing has been found, and the result may still
            // be null.
            if (_baarroraoro == null)
            {
                _baarroraoro = _prod.GetBeitragsbefreiungB(_versPersonHV);
            }
            if (_baarroraoro == null)
            {
                _baarroraoro = _prod.GetBeitragsbefreiungBp(_versPersonHV);
            }

            //bei ZV mitVersPersonHV
            BT_ArbeitskraftAbsicherung _baarroraoroZV = null;

            // The same lookup order applies to the co-insured person, but only when one exists;
            // otherwise the ZV cover stays null.
            if(_mitVersPersonHV != null)
            {
                _baarroraoroZV = _prod.GetBuzRenteROderRaOderRd(_mitVersPersonHV);
                if (_baarroraoroZV == null)
                {
                    _baarroraoroZV = _prod.GetBeitragsbefreiungB(_mitVersPersonHV);
                }
                if (_baarroraoroZV == null)
                {
                    _baarroraoroZV = _prod.GetBeitragsbefreiungBp(_mitVersPersonHV);
                }
            }

            bool drucken = false;

            // Exclusions are tested before inclusions. For example, a product for which IstSbu is
            // true is still not printed when its main insurance is a student or pupil BU for
            // either person.
            if (_prod.IstSgu())
            {
                drucken = false;
            }
            else if (_helv.IstSbuS() || _helv.IstIbuS())
            {
                drucken = false;
            }
            else if (_helv.IstSchuelerOderStudentBU(_versPersonHV) ||
                (_mitVersPersonHV != null && _helv.IstSchuelerOderStudentBU(_mitVersPersonHV))
                )
            {
                drucken = false;
            }
            else if (
                (_baarroraoro != null && _baarroraoro.IstSchuelerOderStudentBU(_versPersonHV)) ||
                (_mitVersPersonHV != null && _baarroraoroZV != null && _baarroraoroZV.IstSchuelerOderStudentBU(_mitVersPersonHV))
                )
            {
                // This branch checks the found cover itself for student or pupil BU, for the
                // insured person and, when present, for the co-insured person.
                drucken = false;
            }
            else if (_prod.IstSbu() || _prod.IstIbu() )
            {
                drucken = true;
            }
            else if (_prod.HatBuz())
            {
                drucken = true;
            }
            else if (_prod.HatBuz(_versPersonHV) ||
                     _prod.HatBuzC(_versPersonHV)
                )
            {
                drucken = true;
            }
            else if (_prod.HatUnfallBUZvsUR(_versPersonHV))
            {
                drucken = true;
            }

            // The occupation check runs only for included products. It reads Beruf of the insured
            // person only, never of the co-insured person.
            if (drucken)
            {
                //ab Notenklasse BU 1 keine Scoring-Fragen
                string _notenklasseBU = _versPersonHV.Berufstaetigkeit.Beruf;
                // These are plain substring tests. A Beruf text containing "BG10" is already
                // matched by "BG1", so the later test for "BG10" never changes the outcome.
                if (_notenklasseBU.Contains("BG1") || _notenklasseBU.Contains("BG2") || _notenklasseBU.Contains("BG3") ||
                    _notenklasseBU.Contains("BG4") || _notenklasseBU.Contains("BG5") || _notenklasseBU.Contains("BG6") ||
                    _notenklasseBU.Contains("BG7") || _notenklasseBU.Contains("BG8") || _notenklasseBU.Contains("BG9") || _notenklasseBU.Contains("BG10"))
                {
                    drucken = false;
                }
            }

            // The result is true only when an inclusion branch matched and no occupation class was
            // found in the insured person's Beruf text.
            return drucken;
        }
        #endregion
    }
}
