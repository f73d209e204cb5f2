/*
 * Turns a business transaction into flat host records for one application, per insured person. One
 * constructor loads the transaction from a file, a stream or an object, then Initialisierung
 * resolves Antrag, creates the empty record holders and builds the partner number table.
 * FuelleUebertragungswerte and FuelleVorversicherung then walk the application's persons and
 * append "W" and "V" records to the lists they are given. Each record is stamped with
 * GetPartnerID, so the partner table from ErzeugePartnerID must exist before either fill method
 * runs. Both fill methods return without adding anything when Antrag is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

// using Basis
using SYRIVO.Net.BL.Basis;

using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;

using BT_BiPro = SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.KrankenToHost.Hostschnittstelle;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.KrankenToHost
{
    public partial class BT_KVHostdatenfuellen : BT_Basis
    {
        #region Private Felder


        #endregion Private Felder

        #region Private Methoden

        #region Füllen der Datensätze

        /// <summary>
        /// Appends at most one "W" record per BT_Person. Only the first BT_Partnerdaten among the
        /// person's additional partner data is read, and only when it carries Uebertragungswerte.
        /// Values that are absent leave the record's fields as the constructor set them.
        /// </summary>
        void FuelleUebertragungswerte(List<BT_Uebertragungswerte> _uebertragungswerteListe)
        {
            // A null list or a transaction that is not a BT_Antrag adds nothing and raises no
            // error.
            if (_uebertragungswerteListe == null || Antrag == null)
            {
                return;
            }

            // Persons come in Partnerliste order, so the records are appended in that order too.
            // Partners that are not BT_Person are skipped.
            foreach (BT_Person person in Antrag.Partnerliste().OfType<BT_Person>().ToList())
            {
                BT_Partnerdaten partnerdaten = person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();

                if (partnerdaten != null)
                {
                    BT_BiPro.Kranken.BT_Uebertragungswerte uebertragungswerte = partnerdaten.Uebertragungswerte;
                    if (uebertragungswerte != null)
                    {
                        // PersonID is the number from ErzeugePartnerID, not the BiPRO PartnerID.
                        // It is an empty string when the person has no entry in the partner table.
                        BT_Uebertragungswerte tmpUebertragungswerte = new BT_Uebertragungswerte("W");
                        tmpUebertragungswerte.PersonID          = GetPartnerID(person);
                        // The insurer number, policy number, person number and KVNr are each
                        // written twice, to the health field and to the matching _PPV field. Both
                        // fields get the same source value, and a missing insurer or policy number
                        // gives an empty string.
                        tmpUebertragungswerte.VU_Nr             = uebertragungswerte.Versicherungsunternehmen != null ? uebertragungswerte.Versicherungsunternehmen.Nummer : string.Empty;
                        tmpUebertragungswerte.VU_Nr_PPV         = uebertragungswerte.Versicherungsunternehmen != null ? uebertragungswerte.Versicherungsunternehmen.Nummer : string.Empty;
                        tmpUebertragungswerte.VSNR              = uebertragungswerte.Versicherungsscheinnummer != null ? uebertragungswerte.Versicherungsscheinnummer.Versicherungsscheinnummer : string.Empty;
                        tmpUebertragungswerte.VSNR_PPV          = uebertragungswerte.Versicherungsscheinnummer != null ? uebertragungswerte.Versicherungsscheinnummer.Versicherungsscheinnummer : string.Empty;
                        tmpUebertragungswerte.PersNr            = uebertragungswerte.PersonNummer;
                        tmpUebertragungswerte.PersNr_PPV        = uebertragungswerte.PersonNummer;
                        tmpUebertragungswerte.KVNr              = uebertragungswerte.KVNr;
                        tmpUebertragungswerte.KVNr_PPV          = uebertragungswerte.KVNr;

                        // Kranken and Pflege are handled independently. A record is still added
                        // when both are null, and it then carries only the identifying fields
                        // above.
                        BT_UebertragungswertKranken uebertragungswertKranken = uebertragungswerte.Kranken;
                        BT_UebertragungswertPflege uebertragungswertPraeventivePflege = uebertragungswerte.Pflege;

                        if (uebertragungswertKranken != null)
                        {
                            if (uebertragungswertKranken.SubstitutiveKVAusNeubestand != null)
                            {
                                // Converts with a decimal comma, independent of the current culture.
                                // The value is padded to two decimals: 100 becomes "100,00" and
                                // 12,5 becomes "12,50". Values with more decimals are kept as they
                                // are. A culture that uses a decimal point does not change the
                                // separator.
                                string tmpValue = uebertragungswertKranken.SubstitutiveKVAusNeubestand.Value.ToString(new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = "," });
                                // Three cases: no comma appends ",00", one digit after the comma
                                // appends a single "0", and two or more digits are left as they
                                // are. For example, 7 becomes "7,00", 3,4 becomes "3,40" and 1,234
                                // stays "1,234".
                                if (!tmpValue.Contains(","))
                                {
                                    tmpValue += ",00";
                                }
                                else if (tmpValue.Substring(tmpValue.IndexOf(",") + 1).Length == 1)
                                {
                                    // Adding the integer 0 to a string appends the character "0",
                                    // so "12,5" becomes "12,50".
                                    tmpValue += 0;
                                }
                                tmpUebertragungswerte.NeuSubst = tmpValue;
                            }
                            // Same comma formatting and two-decimal padding as NeuSubst, applied
                            // to the share from the new stock used as legal surcharge (NeuGesZu).
                            if (uebertragungswertKranken.MittelAusGZNeubestand != null)
                            {
                                string tmpValue = uebertragungswertKranken.MittelAusGZNeubestand.Value.ToString(new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = "," });
                                if (!tmpValue.Contains(","))
                                {
                                    tmpValue += ",00";
                                }
                                else if (tmpValue.Substring(tmpValue.IndexOf(",") + 1).Length == 1)
                                {
                                    tmpValue += 0;
                                }
                                tmpUebertragungswerte.NeuGesZu = tmpValue;
                            }
                            // Same comma formatting, stored in NeuGesZuStab.
                            if (uebertragungswertKranken.BeitragsstabilisierendEingesetztNeubestand != null)
                            {
                                string tmpValue = uebertragungswertKranken.BeitragsstabilisierendEingesetztNeubestand.Value.ToString(new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = "," });
                                if (!tmpValue.Contains(","))
                                {
                                    tmpValue += ",00";
                                }
                                else if (tmpValue.Substring(tmpValue.IndexOf(",") + 1).Length == 1)
                                {
                                    tmpValue += 0;
                                }
                                tmpUebertragungswerte.NeuGesZuStab = tmpValue;
                            }

                            // The three old-stock amounts (AltSubst, AltGesZu, AltGesZuStab) use
                            // the same comma formatting as the new-stock ones.
                            if (uebertragungswertKranken.SubstitutiveKVAusAltbestand != null)
                            {
                                string tmpValue = uebertragungswertKranken.SubstitutiveKVAusAltbestand.Value.ToString(new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = "," });
                                if (!tmpValue.Contains(","))
                                {
                                    tmpValue += ",00";
                                }
                                else if (tmpValue.Substring(tmpValue.IndexOf(",") + 1).Length == 1)
                                {
                                    tmpValue += 0;
                                }
                                tmpUebertragungswerte.AltSubst = tmpValue;
                            }
                            if (uebertragungswertKranken.MittelAusGZAltbestand != null)
                            {
                                string tmpValue = uebertragungswertKranken.MittelAusGZAltbestand.Value.ToString(new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = "," });
                                if (!tmpValue.Contains(","))
                                {
                                    tmpValue += ",00";
                                }
                                else if (tmpValue.Substring(tmpValue.IndexOf(",") + 1).Length == 1)
                                {
                                    tmpValue += 0;
                                }
                                tmpUebertragungswerte.AltGesZu = tmpValue;
                            }
                            if (uebertragungswertKranken.BeitragsstabilisierendEingesetztAltbestand != null)
                            {
                                string tmpValue = uebertragungswertKranken.BeitragsstabilisierendEingesetztAltbestand.Value.ToString(new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = "," });
                                if (!tmpValue.Contains(","))
                                {
                                    tmpValue += ",00";
                                }
                                else if (tmpValue.Substring(tmpValue.IndexOf(",") + 1).Length == 1)
                                {
                                    tmpValue += 0;
                                }
                                tmpUebertragungswerte.AltGesZuStab = tmpValue;
                            }

                            // HistVerlauf is always set when Kranken exists: fortsetzung gives
                            // "A", neustart gives "B", and any other value or null gives a single
                            // space.
                            if (uebertragungswertKranken.HistorischerVerlauf != null)
                            {
                                switch (uebertragungswertKranken.HistorischerVerlauf.Value)
                                {
                                    case BT_ST_HistorischerVerlauf.fortsetzung: tmpUebertragungswerte.HistVerlauf = "A"; break;
                                    case BT_ST_HistorischerVerlauf.neustart: tmpUebertragungswerte.HistVerlauf = "B"; break;
                                    default: tmpUebertragungswerte.HistVerlauf = " "; break;
                                }
                            }
                            else
                            {
                                tmpUebertragungswerte.HistVerlauf = " ";
                            }

                            if (uebertragungswertKranken.HoeheSBStufe != null)
                            {
                                // HoeheSBStufe and SonstigerAbzug (KV) use the plain ToString of
                                // the current culture, not the comma formatting above. Their
                                // decimal separator therefore follows the thread culture.
                                tmpUebertragungswerte.HoeheSBStufe = uebertragungswertKranken.HoeheSBStufe.Value.ToString();
                            }
                            if (uebertragungswertKranken.SonstigerAbzug != null)
                            {
                                tmpUebertragungswerte.SonstAbzugKV = uebertragungswertKranken.SonstigerAbzug.Value.ToString();
                            }

                            if (uebertragungswertKranken.BeginndatumSBStufe_DateTime != null)
                            {
                                // Dates are written as eight digits in day, month, year order with
                                // no separators.
                                tmpUebertragungswerte.BeginnSBStufe = uebertragungswertKranken.BeginndatumSBStufe_DateTime.Value.ToString("ddMMyyyy");
                            }
                            if (uebertragungswertKranken.Hoehe != null)
                            {
                                // UebWert goes through KonvertToString, not through the comma
                                // padding used above.
                                tmpUebertragungswerte.UebWert = KonvertToString(uebertragungswertKranken.Hoehe.Value);
                            }
                            if (uebertragungswertKranken.Datum_DateTime != null)
                            {
                                tmpUebertragungswerte.VersEnde = uebertragungswertKranken.Datum_DateTime.Value.ToString("ddMMyyyy");
                            }

                            // Pruefcode is only written when Kranken exists. PruefcodePPV is set
                            // to an empty string here and only replaced if Pflege also exists.
                            tmpUebertragungswerte.Pruefcode = uebertragungswerte.Pruefcode;
                            tmpUebertragungswerte.PruefcodePPV = "";
                        }
                        // If only Pflege exists, Pruefcode keeps its initial value and
                        // PruefcodePPV gets the transaction's Pruefcode.
                        if (uebertragungswertPraeventivePflege != null)
                        {
                            if (uebertragungswertPraeventivePflege.SonstigerAbzug != null)
                            {
                                // Same comma formatting and two-decimal padding as the health
                                // amounts, stored as SonstAbzugPPV.
                                string tmpValue = uebertragungswertPraeventivePflege.SonstigerAbzug.Value.ToString(new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = "," });
                                if (!tmpValue.Contains(","))
                                {
                                    tmpValue += ",00";
                                }
                                else if (tmpValue.Substring(tmpValue.IndexOf(",") + 1).Length == 1)
                                {
                                    tmpValue += 0;
                                }
                                tmpUebertragungswerte.SonstAbzugPPV = tmpValue;
                            }
                            // UebWertPPV and RefWertPPV both use KonvertToString, like the health
                            // UebWert.
                            if (uebertragungswertPraeventivePflege.Hoehe != null)
                            {
                                string tmpValue = KonvertToString(uebertragungswertPraeventivePflege.Hoehe.Value);
                                tmpUebertragungswerte.UebWertPPV = tmpValue;
                            }
                            if (uebertragungswertPraeventivePflege.Beginn_DateTime != null)
                            {
                                tmpUebertragungswerte.BeginnPPV = uebertragungswertPraeventivePflege.Beginn_DateTime.Value.ToString("ddMMyyyy");
                            }
                            if (uebertragungswertPraeventivePflege.Referenzwert != null)
                            {
                                tmpUebertragungswerte.RefWertPPV = KonvertToString(uebertragungswertPraeventivePflege.Referenzwert.Value);
                            }

                            // The PPV check code is the same Pruefcode as the health one. It
                            // overrides the empty string set in the Kranken branch.
                            tmpUebertragungswerte.PruefcodePPV = uebertragungswerte.Pruefcode;
                        }

                        // One record per person with transfer values. A person listed twice in
                        // Partnerliste would get two records.
                        _uebertragungswerteListe.Add(tmpUebertragungswerte);
                    }
                }
            }
        }

        /// <summary>
        /// Appends up to three "V" records per BT_Person, checked in a fixed order: private health,
        /// statutory health, then a care entry, then Heilfürsorge. vorVersicherungen counts the
        /// records added for the current person.
        /// </summary>
        void FuelleVorversicherung(List<BT_Vorversicherung> _vorversicherungListe)
        {
            if (_vorversicherungListe == null || Antrag == null)
            {
                return;
            }
            foreach (BT_Person person in Antrag.Partnerliste().OfType<BT_Person>())
            {
                string partnerID = GetPartnerID(person);

                // Reset per person, so the three-record limit applies to each person separately.
                int vorVersicherungen = 0;

                BT_PrivateKrankenversicherung  privateKrankenversicherung             = person.PrivateKrankenversicherung;
                BT_GesetzlicheKrankenversicherung gesetzlicheKrankenversicherung    = person.GesetzlicheKrankenversicherung;

                // A private health record needs a non-empty PkvName. A present object with an
                // empty name adds nothing.
                if (privateKrankenversicherung != null && !String.IsNullOrEmpty(privateKrankenversicherung.PkvName))
                {
                    vorVersicherungen += 1;

                    BT_Vorversicherung tmpVorversicherung = new BT_Vorversicherung("V");
                    tmpVorversicherung.PersonID = partnerID;
                    tmpVorversicherung.Vor_Gesellschaft = privateKrankenversicherung.PkvName;

                    // A missing start date becomes a string of '0' as long as the Vor_von field,
                    // taken from GetLaengeEintrag. A present date is written as eight digits in
                    // ddMMyyyy order.
                    tmpVorversicherung.Vor_von = (privateKrankenversicherung.VersichertSeit_DateTime == null) 
                        ? String.Empty.PadLeft(
                            GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Vorversicherung, "Vor_von"), '0') 
                        : privateKrankenversicherung.VersichertSeit_DateTime.Value.ToString("ddMMyyyy");
                    tmpVorversicherung.Vor_bis = (privateKrankenversicherung.VersichertBis_DateTime == null) 
                        ? String.Empty.PadLeft(
                            GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Vorversicherung, "Vor_bis"), '0') 
                        : privateKrankenversicherung.VersichertBis_DateTime.Value.ToString("ddMMyyyy");

                    // "V" when Vollversicherung is true, "Z" when false. Otherwise Vor_VollZusatz
                    // keeps the record's initial value.
                    if (privateKrankenversicherung.Vollversicherung == true)
                    {
                        tmpVorversicherung.Vor_VollZusatz = "V";
                    }
                    else if (privateKrankenversicherung.Vollversicherung == false)
                    {
                        tmpVorversicherung.Vor_VollZusatz = "Z";
                    }

                    // Arrears are recognised either by the flag or by an arrears start date.
                    // Either one switches Vor_Art from "3" to "5".
                    if (privateKrankenversicherung.Beitragsrueckstand == true || privateKrankenversicherung.BeitragsrueckstandSeit_DateTime != null)
                    {
                        tmpVorversicherung.Vor_Art = "5";
                    }
                    else
                    {
                        tmpVorversicherung.Vor_Art = "3";
                    }

                    _vorversicherungListe.Add(tmpVorversicherung);
                }

                // A statutory record needs GesetzlichVersichert to be true and a non-empty
                // ZalrorixName.
                if (gesetzlicheKrankenversicherung != null && gesetzlicheKrankenversicherung.GesetzlichVersichert == true && !String.IsNullOrEmpty(gesetzlicheKrankenversicherung.ZalrorixName))
                {
                    vorVersicherungen += 1;

                    BT_Vorversicherung tmpVorversicherung = new BT_Vorversicherung("V");
                    tmpVorversicherung.PersonID = partnerID;
                    // This "1" is always overwritten by the arrears check below, which sets "6"
                    // for arrears and "1" otherwise.
                    tmpVorversicherung.Vor_Art = "1";
                    tmpVorversicherung.Vor_Gesellschaft = gesetzlicheKrankenversicherung.ZalrorixName;

                    tmpVorversicherung.Vor_von = (gesetzlicheKrankenversicherung.VersichertSeit_DateTime == null) 
                        ? String.Empty.PadLeft(
                            GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Vorversicherung, "Vor_von"), '0') 
                        : gesetzlicheKrankenversicherung.VersichertSeit_DateTime.Value.ToString("ddMMyyyy");
                    tmpVorversicherung.Vor_bis = (gesetzlicheKrankenversicherung.VersichertBis_DateTime == null) 
                        ? String.Empty.PadLeft(
                            GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Vorversicherung, "Vor_bis"), '0') 
                        : gesetzlicheKrankenversicherung.VersichertBis_DateTime.Value.ToString("ddMMyyyy");
                    // Statutory records are always marked "V", with no check of any flag.
                    tmpVorversicherung.Vor_VollZusatz = "V";

                    if (gesetzlicheKrankenversicherung.Beitragsrueckstand == true || gesetzlicheKrankenversicherung.BeitragsrueckstandSeit_DateTime != null)
                    {
                        tmpVorversicherung.Vor_Art = "6";
                    }
                    else
                    {
                        tmpVorversicherung.Vor_Art = "1";
                    }

                    _vorversicherungListe.Add(tmpVorversicherung);
                }

                // noch freie Liese prüfen
                if (vorVersicherungen < 3)
                {
                    //gibt es Pflege in diesem Antrag?
                    BT_KrankenProdukt pflegeProdukt = Antrag.GetKrankenProdukte().Where(_p => _p.VersichertePerson != null && _p.VersichertePerson.Count > 0 && _p.VersichertePerson[0].PartnerID == person.PartnerID && (_p.IstVollversicherung() || _p.IstBeihilfe())).FirstOrDefault();
                    // pflegeProdukt is the first health product of the application whose first
                    // insured person is this person and which is a full-cover or Beihilfe product.
                    // Only index 0 of VersichertePerson is compared, so a person listed further
                    // down the insured persons does not match.
                    if (pflegeProdukt != null)
                    {
                        vorVersicherungen += 1;

                        BT_Vorversicherung tmpVorversicherung = new BT_Vorversicherung("V");
                        tmpVorversicherung.PersonID = partnerID;
                        tmpVorversicherung.Vor_Art = "4";
                        // A product in the application itself gives a care record with a fixed
                        // company name instead of a name taken from the person's data.
                        tmpVorversicherung.Vor_Gesellschaft = "Evridex Krankenversicherung";

                        tmpVorversicherung.Vor_von = (pflegeProdukt.Beginn_DateTime == null) 
                            ? String.Empty.PadLeft(
                                GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Vorversicherung, "Vor_von"), '0') 
                            : pflegeProdukt.Beginn_DateTime.Value.ToString("ddMMyyyy");

                        // Vor_bis is always zero-filled here, even when the product has an end.
                        tmpVorversicherung.Vor_bis = String.Empty.PadLeft(GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Vorversicherung, "Vor_bis"), '0');

                        BT_PrivatePflegeversicherung pflegeVersicherung = person.PrivatePflegeversicherung;
                        // Vor_Art becomes "7" when the person's private care insurance shows
                        // arrears, by flag or by start date. It stays "4" when there is no arrears
                        // or no such object.
                        if (pflegeVersicherung != null)
                        {
                            if (pflegeVersicherung.Beitragsrueckstand == true || pflegeVersicherung.BeitragsrueckstandSeit_DateTime != null)
                            {
                                tmpVorversicherung.Vor_Art = "7";
                            }
                            else
                            {
                                tmpVorversicherung.Vor_Art = "4";
                            }
                        }

                        _vorversicherungListe.Add(tmpVorversicherung);
                    }
                    // evtl. hat die Person dann Pflegepflichtversicherung
                    else
                    {
                        // Only used when no matching product exists. It needs a non-empty
                        // VersichertBei.
                        BT_PrivatePflegepflichtversicherung privatePflegepflichtversicherung = person.PrivatePflegepflichtversicherung;
                        if (privatePflegepflichtversicherung != null && !String.IsNullOrEmpty(privatePflegepflichtversicherung.VersichertBei))
                        {
                            vorVersicherungen += 1;

                            BT_Vorversicherung tmpVorversicherung = new BT_Vorversicherung("V");
                            tmpVorversicherung.PersonID = partnerID;
                            tmpVorversicherung.Vor_Art = "4";
                            tmpVorversicherung.Vor_Gesellschaft = privatePflegepflichtversicherung.VersichertBei;

                            // Vor_bis is not set in this branch and keeps the record's initial
                            // value.
                            tmpVorversicherung.Vor_von = (privatePflegepflichtversicherung.VersichertSeit_DateTime == null) 
                                ? String.Empty.PadLeft(
                                    GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Vorversicherung, "Vor_von"), '0') 
                                : privatePflegepflichtversicherung.VersichertSeit_DateTime.Value.ToString("ddMMyyyy");

                            // The arrears check reads PrivatePflegeversicherung, not the
                            // Pflegepflichtversicherung that supplied the name and start date.
                            if (person.PrivatePflegeversicherung != null)
                            {
                                if (person.PrivatePflegeversicherung.Beitragsrueckstand == true || person.PrivatePflegeversicherung.BeitragsrueckstandSeit_DateTime != null)
                                {
                                    tmpVorversicherung.Vor_Art = "7";
                                }
                                else
                                {
                                    tmpVorversicherung.Vor_Art = "4";
                                }
                            }

                            _vorversicherungListe.Add(tmpVorversicherung);
                        }
                    }
                }

                // After the earlier steps a person has at most three records. Heilfürsorge is only
                // added when fewer than three exist, so no person gets more than three "V"
                // records.
                if (vorVersicherungen < 3)
                {
                    BT_FreieHeilfuersorge freieHeilfuersorge = person.FreieHeilfuersorge;
                    if (freieHeilfuersorge != null && !String.IsNullOrEmpty(freieHeilfuersorge.HeilfuersorgeName))
                    {
                        vorVersicherungen += 1;

                        BT_Vorversicherung tmpVorversicherung = new BT_Vorversicherung("V");
                        tmpVorversicherung.PersonID = partnerID;
                        // Heilfürsorge always uses Vor_Art "2" and Vor_VollZusatz "Z", with no
                        // arrears check.
                        tmpVorversicherung.Vor_Art = "2";
                        tmpVorversicherung.Vor_Gesellschaft = freieHeilfuersorge.HeilfuersorgeName;

                        tmpVorversicherung.Vor_von = (freieHeilfuersorge.VersichertSeit_DateTime == null) 
                            ? String.Empty.PadLeft(
                                GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Vorversicherung, "Vor_von"), '0') 
                            : freieHeilfuersorge.VersichertSeit_DateTime.Value.ToString("ddMMyyyy");
                        tmpVorversicherung.Vor_bis = (freieHeilfuersorge.VersichertBis_DateTime == null) 
                            ? String.Empty.PadLeft(
                                GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Vorversicherung, "Vor_bis"), '0') 
                            : freieHeilfuersorge.VersichertBis_DateTime.Value.ToString("ddMMyyyy");
                        tmpVorversicherung.Vor_VollZusatz = "Z";

                        _vorversicherungListe.Add(tmpVorversicherung);
                    }
                }

            }
        }


        #endregion

        #endregion Private Methoden

        #region Private Eigenschaften

        /// <summary>
        /// Set by the constructors. Stays null when the file path does not exist, which makes
        /// Antrag null and turns the fill methods into no-ops.
        /// </summary>
        BT_BiPro.Allgemein.BT_Geschaeftsvorgang Geschaeftsvorgang
        {
            get;
            set;
        }

        BT_Antragsdaten Antragsdaten
        {
            get;
            set;
        }

        List<BT_Bankverbindung> BankverbindungListe
        {
            get;
            set;
        }

        List<BT_Personendaten> PersonendatenListe
        {
            get;
            set;
        }

        List<Hostschnittstelle.BT_PersonendatenErgaenzung> PersonendatenErgaenzungListe
        {
            get;
            set;
        }

        /// <summary>
        /// Each list below is created empty by Initialisierung and collects the records of one host
        /// record type. The fill methods append to the list passed to them.
        /// </summary>
        List<BT_Uebertragungswerte> UebertragungswerteListe
        {
            get;
            set;
        }

        List<BT_Tarifdaten> TarifdatenListe
        {
            get;
            set;
        }

        List<BT_Risikodaten> RisikodatenListe
        {
            get;
            set;
        }

        List<BT_Diagnosedaten> DiagnosedatenListe
        {
            get;
            set;
        }

        List<BT_Medikamente> MedikamenteListe
        {
            get;
            set;
        }

        List<BT_Arbeitsunfaehigkeit> ArbeitsunfaehigkeitListe
        {
            get;
            set;
        }

        List<BT_Vorversicherung> VorversicherungListe
        {
            get;
            set;
        }

        /// <summary>
        /// The only public property here; it is not written by the code in this part of the class.
        /// </summary>
        public byte[] HostDaten
        {
            get;
            set;
        }

        #endregion Private Eigenschaften

        #region Konstruktoren

        /// <summary>
        /// A path that does not exist is not an error. Geschaeftsvorgang stays null and
        /// Initialisierung still runs, leaving an empty partner table and no Antrag.
        /// </summary>
        public BT_KVHostdatenfuellen(string _xmlDatei) 
        {
            if (File.Exists(_xmlDatei))
            {
                Geschaeftsvorgang =  BT_AllgemeineFunktionen.XmlLesen(_xmlDatei);
                // An existing file that cannot be read into a transaction throws a BT_Exception,
                // and the path is appended to the message.
                if (Geschaeftsvorgang == null)
                {
                    string meldung = "Aus eingegebene XML-Datei kann Geschäftsvorgang nicht erstellt! Fehler bei Deserialisierung!";
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldung + "Eingegebene XML-Datei: " + _xmlDatei));
                }
            }
            Initialisierung();
        }

        public BT_KVHostdatenfuellen(Stream _xmlStream) 
        {
            // Unlike the path constructor, a null stream throws instead of producing an empty
            // object.
            if (_xmlStream != null)
            {
                Geschaeftsvorgang = BT_AllgemeineFunktionen.XmlLesen(_xmlStream);
                if (Geschaeftsvorgang == null)
                {
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Aus eingegebene XML-Datei kann Geschäftsvorgang nicht erstellt! Fehler bei Deserialisierung!"));
                }
            }
            else
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "LebenToHost benötigt Stream"));
            }
            Initialisierung();
        }

        /// <summary>
        /// The given transaction is used as is. Only null is rejected, with the same message as a
        /// failed read.
        /// </summary>
        public BT_KVHostdatenfuellen(BT_BiPro.Allgemein.BT_Geschaeftsvorgang _antrag) 
        {
            Geschaeftsvorgang = _antrag;

            if (Geschaeftsvorgang == null)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Aus eingegebene XML-Datei kann Geschäftsvorgang nicht erstellt! Fehler bei Deserialisierung!"));
            }

            Initialisierung();
        }

        #endregion Konstruktoren

        #region Public Methoden

        /// <summary>
        /// Called once at the end of every constructor, after Geschaeftsvorgang is known. Calling
        /// it again would replace all lists and the partner table with empty ones.
        /// </summary>
        void Initialisierung()
        {
            Meldungen                           = new List<IBT_Meldung>();

            // Antrag is null when the transaction is not a BT_Antrag, while Daten still holds the
            // transaction of any type.
            Antrag                              = Geschaeftsvorgang as BT_BiPro.Tarifierung.BT_Antrag;
            Daten                               = Geschaeftsvorgang;

            // Antragsdaten is a single "A" record rather than a list, unlike the other record
            // types.
            Antragsdaten                        = new BT_Antragsdaten("A");
            BankverbindungListe                 = new List<BT_Bankverbindung>();
            PersonendatenListe                  = new List<BT_Personendaten>();
            PersonendatenErgaenzungListe        = new List<Hostschnittstelle.BT_PersonendatenErgaenzung>();
            UebertragungswerteListe             = new List<BT_Uebertragungswerte>();
            TarifdatenListe                     = new List<BT_Tarifdaten>();
            RisikodatenListe                    = new List<BT_Risikodaten>();
            DiagnosedatenListe                  = new List<BT_Diagnosedaten>();
            MedikamenteListe                    = new List<BT_Medikamente>();
            ArbeitsunfaehigkeitListe            = new List<BT_Arbeitsunfaehigkeit>();
            VorversicherungListe                = new List<BT_Vorversicherung>();
            // Must run after Antrag is set, because the partner table is built from it.
            ErzeugePartnerID(Antrag);

        }

        /// <summary>
        /// Builds m_partnerIDListe as pairs of BiPRO PartnerID and host person number. The
        /// policyholder gets "0", and each partner insured under a health product gets a running
        /// number from 1. For example, with Partnerliste [policyholder also insured, child insured,
        /// third party], the entries are (policyholder,"0"), (policyholder,"1"), (child,"2"), and
        /// the third party gets none.
        /// </summary>
        private void ErzeugePartnerID(BT_BiPro.Tarifierung.BT_TAA _taa)
        {
            int counter = 1;
            // The list is created before the null check, so after Initialisierung it is never null
            // and GetPartnerID can always search it.
            m_partnerIDListe = new List<Tuple<string, string>>();
            Boolean blnVN = false;
            if (_taa == null)
            {
                return;
            }

            foreach (BT_BiPro.Partner.BT_Partner partner in _taa.Partnerliste())
            {
                // blnVN limits the "0" entry to the first partner that matches the policyholder's
                // PartnerID.
                if (!blnVN)
                {
                    if (_taa.Versicherungsnehmer != null && _taa.Versicherungsnehmer.PartnerID != null && _taa.Versicherungsnehmer.PartnerID == partner.PartnerID)
                    {
                        m_partnerIDListe.Add(new System.Tuple<string, string>(partner.PartnerID, "0"));
                        blnVN = true;
                    }
                }
                // Only the health products of the first sales product are checked. A partner
                // insured under several of them still gets just one number, because Any stops at
                // the first match.
                if (_taa.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().Any(_prod => _prod.VersichertePerson.Any(_part => _part.PartnerID == partner.PartnerID)))
                {
                    m_partnerIDListe.Add(new System.Tuple<string, string>(partner.PartnerID, counter.ToString()));
                    counter += 1;
                }

            }
        }

        /// <summary>
        /// Returns the host person number for a partner, or an empty string when the partner has no
        /// entry.
        /// </summary>
        string GetPartnerID(BT_Partner _person)
        {
            // LastOrDefault matters when the policyholder is also insured. The later running
            // number wins over "0", so in the example above GetPartnerID returns "1" for that
            // policyholder; a policyholder who is not insured gets "0".
            Tuple<string, string> value = m_partnerIDListe.LastOrDefault(_eintrag => _eintrag.Item1 == _person.PartnerID);
            if (value == null)
            {
                return String.Empty;
            }
            else
            {
                return value.Item2;
            }
        }

        #endregion
    }
}
