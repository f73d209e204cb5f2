/*
 * Builds German text fragments and print blocks for life insurance documents. String-returning
 * methods pick a phrase for a report placeholder from product, policyholder and partner data. Void
 * methods create block descriptors with a variant key, a report variant number, spacing, an
 * optional footer and form-field values, and append them to m_variantenListe, which collects the
 * blocks in the order the methods are called. Several methods read state shared across the partial
 * class, such as VersicherungsNehmer, PartnerListe, Daten and _antragCloud, so that state must be
 * filled before they run. Further helpers check whether broker data is present, join
 * daily-sickness-allowance clauses into one sentence and express a rider's amount as a percentage
 * of a main-coverage value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.LebenBasis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Realisierung für Drucklösungen im Lebensversicherungsbereich.
    /// 
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Variable BT000_100_Z83
        /// <summary>
        /// Returns the pension guarantee period of the main coverage with a singular or plural
        /// unit, so 1 gives "1 Jahr" and 5 gives "5 Jahre". If the main coverage does not allow a
        /// guarantee period, or the period is zero or less, it returns "keine".
        /// </summary>
        public string LiefereVariableBT000_100_Z83(BT_Produkt _prod)
        {
            string result;

            //*************************************
            BT_Elementarprodukt _hv = _prod.GetHauptVersicherung();
            // Both conditions must hold, so a positive period stored on a coverage that does not
            // allow a guarantee period still prints "keine".
            if (_hv.IstRentengarantiezeitErlaubt() && _hv.GetRentengarantiezeitInJahren() > 0)
            {
                if (_hv.GetRentengarantiezeitInJahren() == 1)
                    result = _hv.GetRentengarantiezeitInJahren() + " Jahr";
                else
                    result = _hv.GetRentengarantiezeitInJahren() + " Jahre";
            }
            else
                result = "keine";

            return result;
            // Textvariable BT000_100_Z83 2_für Wen = Versicherungsvertrag AND 3_Zielgruppe = _alle
        }
        #endregion

        #region Textvariable BT000_100_Z84
        /// <summary>
        /// For single-premium payment mode r it returns "einmalig". Any other payment mode returns
        /// "bis Endalter " followed by the end age of premium payment, for example "bis Endalter
        /// 67".
        /// </summary>
        public string LiefereVariableBT000_100_Z84(BT_Produkt _prod)
        {
            string result;

            //*************************************
            if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.r)  //Einmalbeitrag
                result = "einmalig";
            else
                result = "bis Endalter " + _hvProd.GetEndalterBeitragszahlung();

            return result;
            // Textvariable BT000_100_Z84 2_für Wen = Versicherungsvertrag AND 3_Zielgruppe = _alle
        }
        #endregion

        #region Textvariable BT000_100_Z90
        /// <summary>
        /// _wer chooses whose salutation decides the ending. "VN" uses the policyholder, and any
        /// other value uses the partner the policyholder acts on behalf of. The text " oder das
        /// Formular L300_003. " is returned for a person with a salutation other than OhneAnrede_0
        /// and Firma_3. A missing person, a missing salutation, OhneAnrede_0 or Firma_3 each give
        /// just ".".
        /// </summary>
        public string LiefereVariableBT000_100_Z90(string _wer)
        {
            string result;

            //*************************************
            if (_wer == "VN")
            {
                if ((VersicherungsNehmer == null) || (VersicherungsNehmer.Anrede == null) ||
                    (VersicherungsNehmer.Anrede == BT_ST_Anredeschluessel.OhneAnrede_0))
                {
                    result = ".";
                }
                else if (VersicherungsNehmer.Anrede == BT_ST_Anredeschluessel.Firma_3)
                {
                    result = ".";
                }
                else
                {
                    result = " oder das Formular L300_003. ";
                }
            }
            else
            {
                BT_Partner RechnungEmpfaenger = null;


                // Each link of the chain is null-checked before its PartnerID is used for the
                // lookup. If any link is missing, RechnungEmpfaenger stays null and the result is
                // ".".
                if ((VersicherungsNehmer != null) && (VersicherungsNehmer.HandeltAufRechnungVon != null) &&
                    (VersicherungsNehmer.HandeltAufRechnungVon.PartnerID != null))
                {
                    // Matches partners in PartnerListe by PartnerID. If several partners share the
                    // ID, FirstOrDefault below takes the first one in list order.
                    var _person = from _prs in PartnerListe
                                  where _prs.PartnerID == VersicherungsNehmer.HandeltAufRechnungVon.PartnerID
                                  select _prs;

                    // With no match, RechnungEmpfaenger stays null and falls into the "." branch
                    // below.
                    if (_person.Count() > 0)
                    {
                        RechnungEmpfaenger = _person.FirstOrDefault();
                    }
                }

                // Applies the same salutation rule as the VN branch, now to the partner found
                // above.
                if ((RechnungEmpfaenger == null) || (RechnungEmpfaenger.Anrede == null) ||
                    (RechnungEmpfaenger.Anrede == BT_ST_Anredeschluessel.OhneAnrede_0))
                {
                    result = ".";
                }
                else if (RechnungEmpfaenger.Anrede == BT_ST_Anredeschluessel.Firma_3)
                {
                    result = ".";
                }
                else
                {
                    result = " oder das Formular L300_003. ";
                }
            }
            return result;
            // Textvariable BT000_100_Z90 2_für Wen = Versicherungsvertrag AND 3_Zielgruppe = _alle
        }
        #endregion

        #region Textvariable BT000_100_Z93
        /// <summary>
        /// Chooses the subject of the sentence: "ist das versicherte Kind" when IstBieneMaja is
        /// true, otherwise the direct address "sind Sie".
        /// </summary>
        public string LiefereVariableBT000_100_Z93(BT_Produkt _prod)
        {
            string result;

            //*************************************
            if (_prod.IstBieneMaja())
                result = "ist das versicherte Kind";
            else
                result = "sind Sie";

            return result;
            // Textvariable BT000_100_Z93 2_für Wen = Versicherungsvertrag AND 3_Zielgruppe = _alle
        }
        #endregion

        #region Baustein BT00_100_Z94
        /// <summary>
        /// Selects one of five block variants from the text of _fuerwen. The checks run in the
        /// order Versicherungsvertrag, Kura, Bestattungsvertrag, Verbraucherinformationen. Contains
        /// is an ordinal, case-sensitive substring test, so a value holding several keywords takes
        /// the first match, and a value holding none adds nothing. The chosen block then gets the
        /// given spacing, the optional footer and the place and date variables, and is appended to
        /// m_variantenListe.
        /// </summary>
        public void LiefereBausteinBT00_100_Z94(BT_Produkt _prod, BT_Antrag _antrag, BT_BausteinAbstand _abstand,
            BT_DruckInfo _druckInfFuss, string _fuerwen)
        {
            //------------------------------------------
            // 2_für Wen = Versicherungsvertrag AND 3_Zielgruppe = _alle
            BT_DruckInfoGruppen geleseneVariante = null;
            // Within contracts, IstBestattungsversorgung products get variant 0_Z94.1 with report
            // number 9200, and all other products get 0_Z94.2 with 9201.
            if (_fuerwen.Contains("Versicherungsvertrag"))
            {
                if (_prod.IstBestattungsversorgung())
                {
                    geleseneVariante = new BT_DruckInfoGruppen("0_Z94.1");
                    geleseneVariante.VariantenNrInReport = 9200;
                    geleseneVariante.Abstand = _abstand;
                }
                else
                {
                    geleseneVariante = new BT_DruckInfoGruppen("0_Z94.2");
                    geleseneVariante.VariantenNrInReport = 9201;
                    geleseneVariante.Abstand = _abstand;
                }
            }

            // 2_für Wen = Kura AND 3_Zielgruppe = _alle
            else if (_fuerwen.Contains("Kura"))
            {
                geleseneVariante = new BT_DruckInfoGruppen("0_Z94.3");
                geleseneVariante.VariantenNrInReport = 9202;
                geleseneVariante.Abstand = _abstand;
            }
            // 2_für Wen = Bestattungsvertrag AND 3_Zielgruppe = _alle
            else if (_fuerwen.Contains("Bestattungsvertrag"))
            {
                geleseneVariante = new BT_DruckInfoGruppen("0_Z94.4");
                geleseneVariante.VariantenNrInReport = 9203;
                geleseneVariante.Abstand = _abstand;
            }
            // 2_für Wen = Verbraucherinformationen AND 3_Zielgruppe = _alle
            else if (_fuerwen.Contains("Verbraucherinformationen"))
            {
                geleseneVariante = new BT_DruckInfoGruppen("0_Z94.5");
                geleseneVariante.VariantenNrInReport = 9204;
                geleseneVariante.Abstand = _abstand;
            }

            // geleseneVariante is still null only when no keyword matched. In that case nothing is
            // appended.
            if (geleseneVariante != null)
            {
                // A null footer leaves FussBaustein at whatever the new block object starts with.
                if (_druckInfFuss != null)
                {
                    geleseneVariante.FussBaustein = _druckInfFuss;
                }

                // A filled place is printed, and stays an editable form field only when
                // _antragCloud is set. A place that is null, empty or whitespace-only counts as
                // missing.
                if ((_antrag != null) && (!string.IsNullOrWhiteSpace(_antrag.Antragsort)))
                {
                    geleseneVariante.VariablenListe.Add(new BT_DruckVarWert("Antrag_Ort", _antrag.Antragsort)
                                          {
                                              FormularfeldBleiben = _antragCloud,
                                              FeldBreite = 530
                                          });
                }
                else
                {
                    // A missing place becomes an empty field that always stays editable, so it can
                    // be filled in by hand. The field keeps its default name.
                    geleseneVariante.VariablenListe.Add(new BT_DruckVarWert("Antrag_Ort", "")
                                          {
                                              FeldBreite = 530,
                                              FormularfeldBleiben = true
                                          });
                }

                // The date is formatted with a two-digit day and month and a four-digit year,
                // separated by dots. As with the place, it stays editable only when _antragCloud
                // is set.
                if ((_antrag != null) && (_antrag.Antragsdatum_DateTime.HasValue))
                {
                    geleseneVariante.VariablenListe.Add(
                        new BT_DruckVarWert("Antrag_Datum", _antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy"))
                        {
                            FormularfeldBleiben = _antragCloud,
                            FeldBreite = 530
                        });
                 
                }
                else
                {
                    // An empty date stays editable and gets the explicit field name
                    // CA_Antrags_DatumUnterschrift, while the place field does not set a field
                    // name.
                    geleseneVariante.VariablenListe.Add(new BT_DruckVarWert("Antrag_Datum", "")
                                          {
                                              FormularfeldBleiben = true,
                                              FeldBreite = 530,
                                              FeldName = "CA_Antrags_DatumUnterschrift"
                                          });
                }
                // The block is appended at the end, so its position in the printout follows the
                // order of calls.
                m_variantenListe.Add(geleseneVariante);
            }
            // Baustein BT00_100_Z94 2_für Wen = Versicherungsvertrag AND 3_Zielgruppe = _alle
        }
        #endregion

        #region Variable BT000_100_Z95
        /// <summary>
        /// For IstBieneMaja products whose main tariff gives TarifEndung 6 with argument 1, and
        /// whose policyholder is also the insured person of the main coverage, it returns "des
        /// versicherten Versorgers". Every other case returns "des Antragstellers".
        /// </summary>
        public string LiefereVariableBT000_100_Z95(BT_Produkt _prod)
        {
            string named_return_value;

            if (_prod.IstBieneMaja())
            {
                // && short-circuits, so the insured-person lookup in PartnerListe runs only after
                // the tariff check passes.
                if ((TarifEndung(_prod.GetHauptVersicherung(), 1) == 6)
                    && VersicherungsNehmer.PartnerID == (_prod.GetVersichertePersonHV(PartnerListe)).PartnerID)
                {
                    named_return_value = "des versicherten Versorgers";
                }
                else
                {
                    named_return_value = "des Antragstellers";
                }
            }
            else
            {
                named_return_value = "des Antragstellers";
            }

            // Textvariable BT000_100_Z95 2_für Wen = Versicherungsvertrag AND 3_Zielgruppe = _alle
            return named_return_value;
        }
        #endregion

        #region Variable BT000_100_Z96
        /// <summary>
        /// Pairs with Z95 but uses the opposite partner condition. For IstBieneMaja with
        /// TarifEndung 6 and a policyholder different from the insured person, it returns "des
        /// versicherten Versorgers". Other IstBieneMaja cases return "des versicherten Kindes", and
        /// all remaining products return "der versicherten Person (VP)".
        /// </summary>
        public string LiefereVariableBT000_100_Z96(BT_Produkt _prod)
        {
            string named_return_value;

            if (_prod.IstBieneMaja())
            {
                if (_prod.IstBieneMaja())
                {
                    if ((TarifEndung(_prod.GetHauptVersicherung(), 1) == 6)
                        && VersicherungsNehmer.PartnerID != (_prod.GetVersichertePersonHV(PartnerListe)).PartnerID)
                    {
                        named_return_value = "des versicherten Versorgers";
                    }
                    else
                    {
                        named_return_value = "des versicherten Kindes";
                    }
                }
                else
                {
                    named_return_value = "des versicherten Kindes";
                }
            }
            else
            {
                named_return_value = "der versicherten Person (VP)";
            }

            // Textvariable BT000_100_Z96 2_für Wen = Versicherungsvertrag AND 3_Zielgruppe = _alle
            return named_return_value;
        }
        #endregion

        #region Variable BT000_100_Z97
        /// <summary>
        /// Returns the child phrase for IstBieneMaja products. Otherwise it returns the
        /// second-insured-person phrase, whose embedded \n puts the text on two lines.
        /// </summary>
        public string LiefereVariableBT000_100_Z97(BT_Produkt _prod)
        {
            string named_return_value;

            if (_prod.IstBieneMaja())
            {
                named_return_value = "des versicherten Kindes";
            }
            else
            {
                named_return_value = "der 2 versicherten Person (2. VP) /\nmitversicherten Person";
            }

            // Textvariable BT000_100_Z97 2_für Wen = Versicherungsvertrag AND 3_Zielgruppe = _alle
            return named_return_value;
        }
        #endregion

        #region Textvariable BT000_100_Z100
        /// <summary>
        /// Describes the guaranteed maturity benefit. MaximalerWert gives "Maximal (999)" and
        /// MinimalerWert gives "Minimal (50 %)". With no preset, a positive percentage of the
        /// premium sum gives, for example, "80 %". With no preset and a value of zero or less, the
        /// result is "".
        /// </summary>
        public string LiefereVariableBT000_100_Z100(BT_Produkt _prod)
        {
            string result;

            //*************************************
            BT_Elementarprodukt _hv = _prod.GetHauptVersicherung();
            // The percentage is read up front, even though a preset below overrides it.
            decimal wert = _hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.ProzentBeitragssumme);

            result = "";
            // The presets take priority over the numeric value. A null preset falls through to the
            // percentage check.
            if ((_hv.VorgabeGarantierteErlebensfallleistung != null) &&
                (_hv.VorgabeGarantierteErlebensfallleistung == BT_ST_VorgabeGarantierteErlebensfallleistung.MaximalerWert))
            {
                result += "Maximal (999)";
            }
            else if ((_hv.VorgabeGarantierteErlebensfallleistung != null) &&
                     (_hv.VorgabeGarantierteErlebensfallleistung == BT_ST_VorgabeGarantierteErlebensfallleistung.MinimalerWert))
            {
                result += "Minimal (50 %)";
            }
            else if (wert > 0)
            {
                // The decimal is appended with its default ToString, so the current culture's
                // decimal separator and the stored scale are used; 80.50m prints with two
                // decimals.
                result += wert;
                result += " %";
            }

            return result;
            // Textvariable BT000_100_Z100 2_für Wen = Versicherungsvertrag AND 3_Zielgruppe = _alle
        }
        #endregion

        #region Textvariable BT000_100_Z101
        /// <summary>
        /// Acts only for IstUnterstuetzungskasse products whose main insured person holds one of
        /// three employee positions. For those it appends block 0_Z101.2 with report number 9250,
        /// and otherwise it adds nothing. _anhaengen is passed on as AnGruppeAnhaengen.
        /// </summary>
        public void LiefereVariableBT000_100_Z101(BT_Produkt _prod, BT_DruckInfo _fuss, bool _anhaengen)
        {
            if (_prod.IstUnterstuetzungskasse())
            {
                // The insured person of the main coverage is resolved through PartnerListe, and
                // their position in the company decides whether the block is added.
                BT_Person _person = _prod.GetVersichertePersonHV(PartnerListe);
                if ((_person.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.AngestellterMitUeberstundenvergütung) ||
                    (_person.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.AngestellterBereitsMitGewinnbeteiligung) ||
                    (_person.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.AngestellterAberEinflussreichePositioneTätigkeit))
                {
                    BT_DruckInfo zeitDynUeberst = new BT_DruckInfo("0_Z101.2");
                    zeitDynUeberst.VariantenNrInReport = 9250;
                    // The spacing is set to the default value of BT_BausteinAbstand, not to a
                    // value passed in by the caller.
                    zeitDynUeberst.Abstand = default(BT_BausteinAbstand);
                    zeitDynUeberst.AnGruppeAnhaengen = _anhaengen;
                    if (_fuss != null)
                    {
                        zeitDynUeberst.FussBaustein = _fuss;
                    }
                    // The block is appended at the end of m_variantenListe, after the blocks added
                    // earlier.
                    m_variantenListe.Add(zeitDynUeberst);
                }
            }
        }
        #endregion

        #region Funktion VermittlerDatenGefuellt()
        /// <summary>
        /// Prüft ob erste Vermittlung
        /// </summary>
        public bool VermittlerDatenGefuellt()
        {
            // Looks at the first broker returned by Daten.GetVermittler and returns true at the
            // first field that is filled. Checked in order are name, both name suffixes, street,
            // postcode with town, both phone numbers, fax, e-mail, branch data, broker number and
            // contact person. An empty list, or a first broker with every field blank, gives
            // false.
            List<BT_Partner> _vermittler = Daten.GetVermittler();

            BT_Partner _vermOne = null;
            // An empty list leaves _vermOne null, so the method skips every check and returns
            // false.
            if (_vermittler.Count >= 1)
            {
                _vermOne = _vermittler[0];
            }
            if (_vermOne != null)
            {
                if (!String.IsNullOrWhiteSpace(_vermOne.Name))
                    return true;
                if (!String.IsNullOrWhiteSpace(_vermOne.Namenszusatz1))
                    return true;
                if (!String.IsNullOrWhiteSpace(_vermOne.Namenszusatz2))
                    return true;
                if (!String.IsNullOrWhiteSpace(_vermOne.StrasseMitHausnummer()))
                    return true;
                if (!String.IsNullOrWhiteSpace(_vermOne.PLZMitOrt()))
                    return true;
                if (!String.IsNullOrWhiteSpace(_vermOne.Telefon1()))
                    return true;
                if (!String.IsNullOrWhiteSpace(_vermOne.Telefon2()))
                    return true;
                if (!String.IsNullOrWhiteSpace(_vermOne.Fax()))
                    return true;
                if (!String.IsNullOrWhiteSpace(_vermOne.EMail()))
                    return true;
                // The branch fields use IsNullOrEmpty rather than IsNullOrWhiteSpace, so a
                // whitespace-only value already counts as filled. They are read through
                // Daten.Vermittler.
                if (!string.IsNullOrEmpty(Daten.Vermittler.FirstOrDefault().Niederlassungsdaten.Auswerter))
                    return true;
                if (!string.IsNullOrEmpty(Daten.Vermittler.FirstOrDefault().Niederlassungsdaten.MitarbeiterNrTemp))
                    return true;
                // The broker number counts only when HatVermittlerBesonderesPasswortFuerEntwickler
                // is false. A filled number with that password set falls through to the
                // contact-person check.
                if (!string.IsNullOrEmpty(Daten.Vermittler.FirstOrDefault().VermittlernummerVM) && !Daten.HatVermittlerBesonderesPasswortFuerEntwickler())
                    return true;
                // The last check asks AllgemeinDruckFormulare.NameAnsprechpartner for the broker's
                // contact person in PartnerListe.
                if (!string.IsNullOrWhiteSpace(AllgemeinDruckFormulare.NameAnsprechpartner(_vermOne, PartnerListe)))
                    return true;

            }
            return false;
        }


        #endregion

        #region Funktion LiefereKlauselTextKTG
        /// <summary>
        /// Joins the clauses from KlauselnKrankentagegeld(_vp) into one sentence between a fixed
        /// opening and a fixed closing, separated by ", sowie ". Clauses A and B give "Für die
        /// Krankentagegeldversicherung gilt als vereinbart, dass A, sowie B keinerlei Leistung
        /// bedingt/bedingen.". With no clauses it returns "".
        /// </summary>
        public string LiefereKlauselTextKTG(BT_Person _vp)
        {
            string _retVal = "";
            int counter = 0;

            if (KlauselnKrankentagegeld(_vp).Count > 0)
            {
                _retVal = "Für die Krankentagegeldversicherung gilt als vereinbart, dass ";

                counter = 0;
                foreach (string s in KlauselnKrankentagegeld(_vp))
                {
                    _retVal += s;
                    // counter is compared with Count - 1, so no separator follows the last clause.
                    // With three clauses, separators come after indices 0 and 1.
                    if (counter < (KlauselnKrankentagegeld(_vp).Count - 1))
                    {
                        _retVal += ", sowie ";
                    }
                    counter++;
                }

                _retVal += " keinerlei Leistung bedingt/bedingen.";
            }

            return _retVal;
        }
        #endregion

        #region Funktion TextVariableBt003_100_Z7
        /// <summary>
        /// Returns the phrase with a trailing space for IstBav products that are not
        /// IstPensionszusage, so it can be placed directly before the next word. All other products
        /// get "".
        /// </summary>
        public string LiefereTextVariableBt003_100_Z7(BT_Produkt _prod)
        {
            string result;

            //*************************************
            if (_prod.IstBav() && !_prod.IstPensionszusage())
                result = "im Rahmen der betrieblichen Altersversorgung ";
            else
                result = "";

            return result;
            // Textvariable BT003_100_Z7 2_für Wen = Versicherungsvertrag AND 3_Zielgruppe = _alle
        }
        #endregion

        #region Variable BT005_100_Z6
        // --------------

        public string LiefereTextVariableBT005_100_Z6(BT_Produkt _prod, BT_Person _person)
        {
            // 2_für Wen = Versicherungsvertrag AND 3_Zielgruppe = _alle
            if (_prod.GetHauptVersicherung().IstPremiumBU())
            { 
                // Premium coverage of the main insurance is checked first and wins over the
                // Comfort check. The right L_WelsazaTarifbezeichnung selects the brand label, and
                // without it the generic label is used. Every label ends with a colon, and
                // products that match no branch get just ":".
                if (IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung))
                    return " (welsaza® first class):";
                else
                    return " (Premium-Schutz):";
            }
            else if ((_prod.HatBuzC(_person)) || (_prod.IstCTarif(_person)))
            {
                // When both rights are present, the GesundBU name wins over the welsaza name.
                if (IstRechtVorhanden(BT_Rechtezugriff.L_WerbenameBUGesundXXX))
                    return " (GesundBU© Comfort):";
                else if (IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung))
                    return " (welsaza® business plus):";
                else
                    return " (Comfort-Schutz):";
            }           
            else
                return ":";

        }
        #endregion

        #region Funktion TextVariableBT006_100_Z7
        /// <summary>
        /// Single-premium payment mode r drops the phrase entirely. Any other payment mode gets
        /// "von Beitragsfreiheit und " with a trailing space.
        /// </summary>
        public string LiefereTextVariableBT006_100_Z7(BT_Produkt _prod)
        {
            string result;

            //*************************************
            if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.r)  //Einmalbeitrag
                result = "";
            else
                result = "von Beitragsfreiheit und ";

            return result;
            // Textvariable BT006_100_Z7 2_für Wen = Versicherungsvertrag AND 3_Zielgruppe = _alle
        }
        #endregion

        #region Baustein BT009_100_Z9

        /// <summary>
        /// Adds block 9_Z9.2 (report number 6070, spacing kleiner_10pix) with the insured person's
        /// first name, name and birth date, but only when the policyholder's partner ID differs
        /// from _vp1's. The comparison is an ordinal string test, so a null _vnPartnerID counts as
        /// different from any non-null ID. _ergaenzung is appended to every form field name so
        /// repeated blocks get distinct fields; "_2" gives "CA_BMitgliedName_2".
        /// </summary>
        public void LiefereVariableBT009_100_Z9(string _vnPartnerID, BT_Person _vp1, BT_DruckInfo _druckInfFuss, string _ergaenzung = "")
        {
            // 2_für Wen = Kura AND 3_Zielgruppe = _alle
            // Gleiche Textbausteine werden nur eingefügt wenn VN != VP1

            if (_vnPartnerID != _vp1.PartnerID)
            {
                BT_DruckInfo geleseneVariante = new BT_DruckInfo("9_Z9.2");
                geleseneVariante.VariantenNrInReport = 6070;
                // The footer is assigned even when it is null, unlike Z94 and Z101, which keep the
                // object's default when no footer is given.
                geleseneVariante.FussBaustein = _druckInfFuss;
                geleseneVariante.Abstand = BT_BausteinAbstand.kleiner_10pix;

                // Each field follows the same pattern: an empty value stays an editable form
                // field, and a filled value stays editable only when _antragCloud is set.
                if (String.IsNullOrWhiteSpace(_vp1.Vorname))
                {
                    geleseneVariante.VariablenListe.Add(new BT_DruckVarWert("KuraMVorname", "")
                                          {
                                              FormularfeldBleiben = true,
                                              FeldBreite = 480,
                                              FeldName = "CA_BMitgliedVorname" + _ergaenzung
                                          });
                }
                else
                {
                    geleseneVariante.VariablenListe.Add(new BT_DruckVarWert("KuraMVorname", _vp1.Vorname)
                                          {
                                              FormularfeldBleiben = _antragCloud,
                                              FeldBreite = 480,
                                              FeldName = "CA_BMitgliedVorname" + _ergaenzung
                                          });
                }

                if (String.IsNullOrWhiteSpace(_vp1.Name))
                {
                    geleseneVariante.VariablenListe.Add(new BT_DruckVarWert("KuraMName", "")
                                          {
                                              FormularfeldBleiben = true,
                                              FeldBreite = 480,
                                              FeldName = "CA_BMitgliedName" + _ergaenzung
                                          });
                }
                else
                {
                    geleseneVariante.VariablenListe.Add(new BT_DruckVarWert("KuraMName", _vp1.Name)
                                          {
                                              FormularfeldBleiben = _antragCloud,
                                              FeldBreite = 480,
                                              FeldName = "CA_BMitgliedName" + _ergaenzung
                                          });
                }

                // The birth date uses the same dot-separated day, month and four-digit year format
                // as the application date in Z94.
                if (_vp1.Geburtsdatum_DateTime.HasValue)
                {
                    geleseneVariante.VariablenListe.Add(new BT_DruckVarWert("KuraMGebdat",
                                                  _vp1.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy"))
                                          {
                                              FormularfeldBleiben = _antragCloud,
                                              FeldBreite = 480,
                                              FeldName = "CA_BMitgliedGebdat" + _ergaenzung
                                          });
                }
                else
                {
                    geleseneVariante.VariablenListe.Add(new BT_DruckVarWert("KuraMGebdat", "")
                                          {
                                              FormularfeldBleiben = true,
                                              FeldBreite = 480,
                                              FeldName = "CA_BMitgliedGebdat" + _ergaenzung
                                          });
                }
                // Appended only inside the partner-ID check, so an identical policyholder and
                // insured person leave m_variantenListe unchanged.
                m_variantenListe.Add(geleseneVariante);
            }
        }


        #endregion

        #region Funktion ZvsEinschlussProzentsatz()
        /// <summary>
        /// Liefert im ZVS den entspr. Wert als "Prozentangabe" von der GarantierteRente bzw.GarantierteTodesfallleistung im HV (falls als Wert angegeben ist):
        /// Sofortleistung, Todesfallleistung = zvs.Wert / Versicherungssumme Todesfall im HV  (bzw. "Sofortleistung = zvs.Wert / Beitragssumme im HV"als Beispiel: dynamische RefDienstu.)
        /// Rentenzusatz = zvs.Wert / RentenLaufzeit  im HV (bzw. zvs.Wert / "GarantierteRente im HV" als Beispiel: dynamische RefDienstu.)
        /// Wenn der eingeschlossene Baustein als Wert oder % angegeben ist, so wird einfach davon ausgegangen (keine Abrechnung)
        /// </summary>
        /// <param name="_hv">Elementar-HV</param>
        /// <param name="_zvs">Elementar-ZVS</param>
        public string ZvsEinschlussProzentsatz(BT_Elementarprodukt _hv, BT_Elementarprodukt _zvs)
        {
            // Stays "" when the rider has no amounts, when no entry matches, when _hv is null on
            // the percentage path, or when the reference value is still zero after the fallback.
            string namedReturnValue = "";
            if (_zvs.VersicherungssummeOderLeistung.Count > 0)
            {
                // Takes the first entry in list order whose Wert is set and whose ArtID is
                // GarantierteRente, GarantierteTodesfallleistung or Sofortleistung.
                BT_VersicherungssummeOderLeistung _zvsGetestet = _zvs.VersicherungssummeOderLeistung.FirstOrDefault(_vsol => (_vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente
                                                                                                                                  || _vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung
                                                                                                                                  || _vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung) 
                                                                                                                                  && _vsol.Wert != null);

                if (_zvsGetestet != null)
                {
                    // Currency amounts are returned as the raw value via its default ToString, and
                    // no percentage is calculated.
                    if (_zvsGetestet.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20)
                    {
                        namedReturnValue += _zvsGetestet.Wert.ToString();
                    }
                    else
                    {
                        // _hv is checked only here, on the percentage path. A currency amount
                        // never reaches this check.
                        if (_hv == null)
                            return String.Empty;

                        // The main coverage's premium sum is the first choice for the reference
                        // value.
                        decimal _hvWert = _hv.GetVersicherungssummeOderLeistungWert(SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);

                        if (_hvWert == 0m)
                        {
                            // && binds tighter than ||, so this reads as (risk or death cover in
                            // P130) or any endowment tariff. Those use the single-payment sum
                            // insured, and all others use the annual guaranteed pension, both read
                            // from LebenElementarProduktHV.
                            if (_hv.IstRisikoOderTodesfallversicherung() && _hv.Produktgruppe == BT_ST_Produktgruppe.P130 || _hv.IstKapitallebensTarif())
                            {
                                _hvWert = LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme, BT_ST_Zahlungsweise.r);
                            }
                            else
                            {
                                _hvWert = LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Jaehrlich_1);
                            }
                        }

                        var _zvsWertAlsDecimalWert = 0.0m;
                        // The filter above already requires Wert to be set, so this copy takes the
                        // stored amount.
                        if (_zvsGetestet.Wert.HasValue)
                        {
                            _zvsWertAlsDecimalWert = _zvsGetestet.Wert.Value;
                        }

                        // Pension amounts are annualised before dividing: monthly is multiplied by
                        // 12, quarterly by 4 and half-yearly by 2, and other modes are left as
                        // they are. A monthly 100 against a reference value of 24000 gives 1200 /
                        // 24000 * 100 = 5.
                        if (_zvsGetestet.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente || _zvsGetestet.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente)
                        {
                            if(_zvsGetestet.Auszahlungsweise != null)
                            switch (_zvsGetestet.Auszahlungsweise)
                            {
                                case BT_ST_Zahlungsweise.Monatlich_8:
                                    _zvsWertAlsDecimalWert *= 12M;
                                    break;
                                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                                    _zvsWertAlsDecimalWert *= 4M;
                                    break;
                                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                                    _zvsWertAlsDecimalWert *= 2M;
                                    break;
                            }
                        }

                        // Guards the division, because the fallback can still yield zero. In that
                        // case the result stays "".
                        if (_hvWert != 0)
                        {
                            decimal prozentWa = (_zvsWertAlsDecimalWert / _hvWert) * 100M;
                            // The percentage is converted by KonvertToString with 2 as its second
                            // argument.
                            namedReturnValue += BT_AllgemeineFunktionen.KonvertToString(prozentWa, 2);
                        }
                    }
                }
            }

            return namedReturnValue;
        }
        #endregion

        #region Funktion LiefereTextVariableQuelleRisikopruefung
        /// <summary>
        /// Returns "" when IstEQuot is false. Otherwise the source note is returned in parentheses
        /// by default, or without parentheses when fürVorabanfrage is true; both forms begin with a
        /// space so they can follow the preceding word directly.
        /// </summary>
        private string LiefereVariableQuelleRisikopruefung(bool fürVorabanfrage = false)
        {
            if (!IstEQuot())
            {
                return String.Empty;
            }

            if (!fürVorabanfrage)
            {
                return " (aus EQuot)";
            }
            else
            {
                return " aus EQuot";
            }
        }
        #endregion

    }
}
