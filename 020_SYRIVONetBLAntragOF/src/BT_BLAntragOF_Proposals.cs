/*
 * Reads the values of named input-form fields from an application, adds messages to a field when
 * its value blocks completion or needs attention, and builds button-row fields and bank-account
 * checks for the form. GetWertAntrag switches on the field key, reads the matching application
 * property and hands unknown keys to BT_BasisOF.GetWertAntrag. GetWertAbschluss does the same for
 * the closing tab and works on any BT_TAA. The application switch also uses the instance's Antrag
 * property and istbav flag, so those must be set before the form asks for values. Some lookups add
 * an empty agent to the application's agent list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.AntragOF
{
    #region Partial Class BT_BLAntragOF
    public partial class BT_BLAntragOF : BT_BLAntrag, IBT_Oberflaechensteuerung
    {
        #region Private members

        #region GetWertAntrag
        /// <summary>
        /// Returns the display value for one field of the application form, or null. Besides
        /// returning a value, some keys add an error or warning to the field info or change the
        /// application.
        /// </summary>
        private Object GetWertAntrag(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Antrag _antrag)
        {
            // A missing field or application gives null before any key is checked, so no message
            // is added and nothing is changed.
            if (_erfassungsfeldInfo == null)
            {
                return null;
            }
            if (_antrag == null)
            {
                return null;
            }

            // Cases that only break fall through to the final null, so a key with no usable data
            // shows as empty. Keys not listed here are answered by the base lookup.
            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "VNistKontoinhaber":
                    return _antrag.IstVersicherungsnehmerBeitragszahler();

                case "Datenschutzerklaerung":
                    if (_antrag.DatenschutzerklaerungKenntnisnahme != null)
                    {
                        return _antrag.DatenschutzerklaerungKenntnisnahme.Value.ToString();
                    }
                    return null;

                case "NeseeEinwilligungserklaerungDatenschutz":
                case "NseeEinwilligungserklaerungDatenschutz":
                    // Only an explicit false triggers the error. A null value means unanswered and
                    // leaves everything as it is.
                    if (_antrag.EntbindungSchweigepflicht.GetValueOrDefault() == false
                        && _antrag.EntbindungSchweigepflicht.HasValue == true)
                    {
                        BT_DMSchnittstelleErweiterungen.AddMeldung(_erfassungsfeldInfo,
                            BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_ABBRUHCHECKUMGANGENORMALO,
                                SYRIVO.Net.BL.AntragOF.Properties.Resource.HinweisAbschlussNichtMoeglich));
                        // Refusing the release also drops the health-data and death-case consents,
                        // so their answers must be given again.
                        _antrag.EinwilligungDatenschutz = null;
                        _antrag.ErklaerungTodesfall = null;
                    }
                    // The nullable value is returned as is, so the form can tell yes, no and
                    // unanswered apart.
                    return _antrag.EntbindungSchweigepflicht;

                case "FlyerAusgehaendigt":
                    return _antrag.ZusaetzlicheInformationenAusgehaendigt;

                case "EinwilligungserklaerungDatenschutzGesundheitsdaten":
                    if (_antrag.EinwilligungDatenschutz != null)
                    {
                        // Choosing the case-by-case option raises the blocking error, but the
                        // value is still returned so the field keeps showing the choice.
                        if (_antrag.EinwilligungDatenschutz == BT_ST_Widerspruchsmoeglichkeit.Einzelfall)
                        {
                            BT_DMSchnittstelleErweiterungen.AddMeldung(_erfassungsfeldInfo,
                                BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_ABBRUHCHECKUMGANGENORMALO,
                                    SYRIVO.Net.BL.AntragOF.Properties.Resource.HinweisAbschlussNichtMoeglich));
                        }
                        // The enum is returned as its name string, not as the enum value. Null
                        // stays null.
                        return _antrag.EinwilligungDatenschutz.Value.ToString();
                    }
                    return null;

                case "EinwilligungserklaerungDatenschutzTodesfall":
                    if (_antrag.ErklaerungTodesfall != null)
                    {
                        // Same rule as the health-data consent: the case-by-case choice adds the
                        // error and is still displayed.
                        if (_antrag.ErklaerungTodesfall == BT_ST_Widerspruchsmoeglichkeit.Einzelfall)
                        {
                            BT_DMSchnittstelleErweiterungen.AddMeldung(_erfassungsfeldInfo,
                                BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_ABBRUHCHECKUMGANGENORMALO,
                                    SYRIVO.Net.BL.AntragOF.Properties.Resource.HinweisAbschlussNichtMoeglich));
                        }
                        return _antrag.ErklaerungTodesfall.Value.ToString();
                    }
                    return null;

                case "EinwilligungDatenuebermittlung":
                    if (_antrag.EinwilligungSteuerlicheDatenuebermittlung != null)
                    {
                        return _antrag.EinwilligungSteuerlicheDatenuebermittlung.Value;
                    }
                    return null;

                case "ZulageberechtigungPflegetarif":
                    // As with the release from confidentiality, only an explicit false adds the
                    // message. Here the message text is written directly in the code instead of
                    // taken from the resource.
                    if (_antrag.ZulageberechtigungPflegetarif.GetValueOrDefault() == false
                        && _antrag.ZulageberechtigungPflegetarif.HasValue == true)
                    {
                        BT_DMSchnittstelleErweiterungen.AddMeldung(_erfassungsfeldInfo,
                            BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_ABBRUHCHECKUMGANGENORMALO,
                            "Ohne Vorliegen der Voraussetzungen für die Zulagenberechtigung und ohne Vollmacht zur Beantragung der Zulage kann der Tarif NPV leider nicht abgeschlossen werden."));
                    }
                    return _antrag.ZulageberechtigungPflegetarif;

                case "Selbstausgefuellt":
                    return _antrag.GesundheitsfragenSelbstAusgefuellt;

                case "zusaetzlichBeiblaetter":
                    return _antrag.BeiblaetterVerwendet;

                case "Verbraucherinformation":
                    // Three outcomes: no hand-over form gives null and KeineAngabe_00 gives false.
                    // Any other form gives true, unless Antrag is a glasses insurance without the
                    // technical-data key "VerbraucherinformationJaNeinAufTrue", in which case it
                    // gives null.
                    if (_antrag.BedingungUebergabeform != null)
                    {
                        if (_antrag.BedingungUebergabeform.Value == BT_ST_BedingungUebergabeform.KeineAngabe_00)
                        {
                            return false;
                        }
                        else if (!Antrag.IstBrilleVersicherung() || _antrag.GetTechnischeDaten().HatEintragMitSchluessel("VerbraucherinformationJaNeinAufTrue"))
                        {
                            return true;
                        }
                    }
                    return null;

                case "VerbraucherinformationSonstige":
                    return _antrag.SonstigeUebergabeform;

                case "EinwilligungInformationsanfrage":
                    // For the customer calculator the field shows the general advertising wish.
                    // Otherwise it shows the stored consent to information requests.
                    return _antrag.IstKundenrechner() ? _antrag.WerbungErwuenscht : _antrag.EinwilligungInformationsanfrage;

                case "KontaktTelefon":
                    return _antrag.TelefonwerbungErwuenscht;

                case "KontaktTelefonNr":
                    {
                        // Without a policyholder there is no phone number, so null is returned
                        // before the partner is read. The e-mail case below follows the same rule.
                        BT_Partner vn = _antrag.GetVersicherungsnehmer();
                        if (vn == null)
                        {
                            return null;
                        }
                        return vn.TelefonfuerEinwilligung();
                    }

                case "KontaktEmail":
                    return _antrag.MailwerbungErwuenscht;

                case "KontaktEmailAdresse":
                    {
                        BT_Partner vn = _antrag.GetVersicherungsnehmer();
                        if (vn == null)
                        {
                            return null;
                        }
                        return vn.EMail_Werbeeinwilligung();
                    }

                case "EinwilligungSchweigepflicht":
                    return _antrag.EntbindungSchweigepflicht;

                case "Vermittlernummer":
                    {
                        // If there is no agent, an empty one is added to the application, so this
                        // read leaves one agent in the list.
                        BT_Vermittler vm = _antrag.Vermittler.FirstOrDefault();
                        if (vm == null)
                        {
                            vm = new BT_Vermittler();
                            _antrag.Vermittler.Add(vm);
                        }
                        // With an empty agent number no check is made, and only the general hint
                        // about entering agent data is added after this block.
                        if (!String.IsNullOrEmpty(vm.VermittlernummerVU))
                        {
                            decimal val;
                            // Spaces are removed before both checks, for example "123 456 789"
                            // becomes "123456789": it parses as a number and has 9 characters, so
                            // it passes.
                            if (Decimal.TryParse(vm.VermittlernummerVU.Replace(" ", ""), out val) && vm.VermittlernummerVU.Replace(" ", "").Count() == 9)
                            {
                                // A valid number still gets a warning when the branch's support
                                // office or collection office is empty, but the number is returned
                                // anyway.
                                if (String.IsNullOrEmpty(vm.GetBetreuungsstelle()) ||
                                    String.IsNullOrEmpty(vm.GetInkassostelle()))
                                {
                                    BT_DMSchnittstelleErweiterungen.AddMeldung(_erfassungsfeldInfo,
                                        BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.BT_ABBRUHCHECKUMGANGENORMALO,
                                            "Bitte prüfen Sie die unter <Extras><Benutzerverwaltung> eingegebenen Agenturdaten nach, Inkasso- und Betreuungsstelle müssen belegt sein."));
                                }
                                // The stored value is returned unchanged, spaces included.
                                return vm.VermittlernummerVU;
                            }
                            else
                            {
                                // After this format warning the code falls through to the general
                                // hint below, so an invalid number gets two messages. That hint is
                                // an error on touch devices and a warning elsewhere, and the field
                                // value is null.
                                BT_DMSchnittstelleErweiterungen.AddMeldung(_erfassungsfeldInfo, BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.BT_ABBRUHCHECKUMGANGENORMALO, "Bitte prüfen Sie unter <Extras><Benutzerverwaltung> eingegebene Agenturnummer nach, die Nummer muss 9 stellig sein und enthält keine Buchstaben und Sonderzeichen."));
                            }
                        }
                        //Hinweismeldung, wenn Vermittlerdaten in der Benutzerverwaltung nicht gepflegt sind
                        BT_DMSchnittstelleErweiterungen.AddMeldung(_erfassungsfeldInfo, BT_MeldungsFactory.Instance.GetBT_Meldung(Antrag.IstTouch() ? BT_ST_Meldungsart.Fehler : BT_ST_Meldungsart.Warnung, BT_ST_Meldung.BT_ABBRUHCHECKUMGANGENORMALO, "Bitte unter <Extras><Benutzerverwaltung> die Vermittlerdaten eingeben."));
                    }
                    break;

                case "Filialnummer":
                    {
                        BT_Vermittler vm = _antrag.Vermittler.FirstOrDefault();
                        // Without a first agent or branch data the branch number is null. This
                        // case does not create an agent.
                        if (vm == null || vm.Niederlassungsdaten == null)
                        {
                            return null;
                        }
                        String filialnr = vm.Niederlassungsdaten.Filialnummer;
                        if (String.IsNullOrEmpty(filialnr))
                        {
                            return null;
                        }
                        // A non-empty branch number is returned as an int, not as the stored
                        // string.
                        return Convert.ToInt32(filialnr);
                    }
                case "Verkaeufer":

                    // Like the agent-number case, this adds an empty agent when the list has none.
                    BT_Vermittler veUser = _antrag.Vermittler.FirstOrDefault();
                    if (veUser == null)
                    {
                        veUser = new BT_Vermittler();
                        _antrag.Vermittler.Add(veUser);
                    }

                    // The temporary employee number in the branch data comes first. Only when it
                    // is null is the agent's own number used, and when that is empty too the
                    // result is null.
                    if (veUser.Niederlassungsdaten != null && veUser.Niederlassungsdaten.MitarbeiterNrTemp != null)
                    {
                        return veUser.Niederlassungsdaten.MitarbeiterNrTemp;
                    }
                    else if (!String.IsNullOrEmpty(veUser.VermittlernummerVM))
                    {
                        return veUser.VermittlernummerVM;
                    }

                    break;

                case "Vermerk":
                    return _antrag.Freitext;

                case "Antragsnummer":
                    return _antrag.AktenzeichenVM;

                case "Aktionsantrag":
                    // Any non-null campaign code makes this a campaign application, whatever its
                    // value.
                    if (_antrag.Aktionskennzeichen != null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case "Aktionskennzeichen":
                    // The campaign code is converted to decimal for the numeric campaign field.
                    return Convert.ToDecimal(_antrag.Aktionskennzeichen);
                case "Vorvertragsnummer":
                    //Prüfung Vorvertragsnummer ist noch nicht möglich
                    return null;

                case "Ort":
                    // A place already stored is returned unchanged. It is only filled in
                    // automatically when it is missing.
                    if (_antrag.Antragsort != null)
                    {
                        return _antrag.Antragsort;
                    }
                    else
                    {
                        bool uBe = false;
                        //Vorlappen bei bav, bei UBE wird ort nicht gefüllt
                        BT_Produkt prod = _antrag.GetErstesLebenProdukt();
                        // Only the first life product is checked. If it belongs to a support fund,
                        // the place stays empty.
                        if (prod != null && prod.IstUnterstuetzungskasse())
                        {
                            uBe = true;
                        }

                        // Occupational pension applications, marked by the instance flag istbav,
                        // also leave the place empty.
                        if (!uBe && !istbav)
                        {
                            // Without a policyholder there is no address to take the place from.
                            BT_Partner vnOrt = _antrag.GetVersicherungsnehmer();
                            BT_List<BT_Partneranschrift> lp = vnOrt != null ? vnOrt.Anschrift : null;
                            if (lp != null && lp.Count > 0)
                            {
                                // The place is taken from the policyholder's first address and
                                // stored on the application held in the Antrag property, not only
                                // returned.
                                this.Antrag.Antragsort = lp.First().Ort;
                            }
                        }
                    }
                    return _antrag.Antragsort;

                case "Datum":
                    return _antrag.Antragsdatum_DateTime;

                #region Vertrauenskaufminn
                case "FGNameVertrauenskaufmann":
                    {
                        // These three cases take the first agent and its branch data. They return
                        // only when a first slip exists, else null.
                        BT_Vermittler vm = _antrag.Vermittler.FirstOrDefault();
                        BT_Antragsbegleitschein ab = (vm != null && vm.Niederlassungsdaten != null) ? vm.Niederlassungsdaten.Antragsbegleitschein.FirstOrDefault() : null;
                        if (ab != null)
                        {
                            return ab.Name;
                        }
                    }
                    break;

                case "FGVertrauenskaufmannGPNummer":
                    {
                    BT_Vermittler vm = _antrag.Vermittler.FirstOrDefault();
                    BT_Antragsbegleitschein ab = (vm != null && vm.Niederlassungsdaten != null) ? vm.Niederlassungsdaten.Antragsbegleitschein.FirstOrDefault() : null;
                    if (ab != null)
                    {
                        return ab.GPNummer;
                    }
                    }
                    break;

                case "FGVertrauenskaufmannProvisionssatz":
                    {
                        BT_Vermittler vm = _antrag.Vermittler.FirstOrDefault();
                        BT_Antragsbegleitschein ab = (vm != null && vm.Niederlassungsdaten != null) ? vm.Niederlassungsdaten.Antragsbegleitschein.FirstOrDefault() : null;
                        if (ab != null)
                        {
                            return ab.Provisionssatz;
                        }
                    }
                    break;
                #endregion Vertrauenskaufminn

                default:
                    // All other keys go to the shared base lookup, which gets the same field and
                    // application.
                    return BT_BasisOF.GetWertAntrag(_erfassungsfeldInfo, _antrag);
            }
            // Reached only through a case that breaks without returning.
            return null;
        }
        #endregion

        #region GetWertAbschluss
        /// <summary>
        /// Reads closing-tab fields from any BT_TAA. Only the test flag and the output scope work
        /// for every BT_TAA. The other keys need a BT_Antrag and give null for anything else.
        /// </summary>
        private static Object GetWertAbschluss(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_TAA _taa)
        {
            if (_erfassungsfeldInfo == null)
            {
                return null;
            }
            if (_taa == null)
            {
                return null;
            }
            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "AntragUmfang":
                    // The scope object is built from the application and may be null. In that case
                    // the case breaks and returns null.
                    BT_UmfangDerAusgabeReiterAbschluss ua = BT_UmfangDerAusgabeReiterAbschluss.Create(_taa);
                    if (ua != null)
                    {
                        return ua.Schluessel;
                    }
                    break;
                case "VerbraucherinformationBereitsAusgehaendigt":
                    // The as cast gives null for a BT_TAA that is not a BT_Antrag, so these keys
                    // give null instead of throwing.
                    BT_Antrag antrag = _taa as BT_Antrag;
                    if (antrag != null)
                    {
                        return antrag.BedingungAusgehaendigt;
                    }
                    break;
                case "UebergabeformDokumente":
                    BT_Antrag a = _taa as BT_Antrag;
                    if (a != null)
                    {
                        if (a.UebergabeformDokumente != null)
                        {
                            // Enum-typed settings are returned as name strings, the same as the
                            // consent fields in GetWertAntrag.
                            return a.UebergabeformDokumente.ToString();
                        }
                    }
                    break;
                case "Unterschriftverfahren":
                    BT_Antrag a1 = _taa as BT_Antrag;
                    if (a1 != null)
                    {
                        if (a1.Unterschriftsverfahren != null)
                        {
                            return a1.Unterschriftsverfahren.ToString();
                        }
                    }
                    break;
                case "TestantragJaNein":
                    // The test flag exists on every BT_TAA, so no cast is needed.
                    return _taa.Test;
                case "UnterzeichnendeBav":
                    BT_Antrag ant = _taa as BT_Antrag;
                    if (ant != null)
                    {
                        if (ant.Unterzeichnender != null)
                        {
                            return ant.Unterzeichnender.ToString();
                        }
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Prüft, ob die gegebene Variante der Gruppe für Rabatttarife entspricht
        /// </summary>
        /// <param name="_variante">zu prüfende Variante</param>
        /// <returns>true = gruppentarif</returns>
        public Boolean CheckGruppenTariffuerLeben(BT_EnumVarianteBasis _variante)
        {
            try
            {
                // True only when the variant's value equals one of the seven discounted variants
                // K1 to K7. For example, K3 gives true and any unlisted variant gives false.
                return (_variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K1.Wert)
                    || _variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K2.Wert)
                    || _variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K3.Wert)
                    || _variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K4.Wert)
                    || _variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K5.Wert)
                    || _variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K6.Wert)
                    || _variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K7.Wert));
            }
            catch (Exception)
            {
                // Any exception while comparing, such as a null variant or a null value, counts as
                // not a group tariff.
                return false;
            }
        }
        #endregion

        #region Erfassungsschnittstelle von BL-Klassen

        #region GetButtonZeile
        /// <summary>
        /// Builds a one-button row under the group key "GruppeButtonZeile2". Unlike GetButtonZeile,
        /// it also sets the given flag on the button field.
        /// </summary>
        private BT_ErfassungsfeldInfo GetButtonZeile2(string _schluessel, String _anzeigetext, BT_Typ? _typ, BT_Kennzeichen? _kennzeichen)
        {
            BT_ErfassungsfeldInfo info = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile2", "ButtonZeile");
            info.Typ = BT_Typ.Sonstige;

            // The button is a Boolean field that starts as false, which stands for not pressed.
            // The caller decides its type.
            BT_ErfassungsfeldInfo<Boolean?> b = BT_ErfassungsfeldFabrik.InfoBool(_schluessel, _anzeigetext);
            b.Typ = _typ;
            b.Wert = false;
            b.Kennzeichen = _kennzeichen;

            info.Add(b);
            return info;
        }

        /// <summary>
        /// Builds a row under "GruppeButtonZeile" with one Boolean field of the given type,
        /// starting as false and with no flag.
        /// </summary>
        public BT_ErfassungsfeldInfo GetButtonZeile(string _schluessel, String _anzeigetext, BT_Typ? _typ)
        {
            BT_ErfassungsfeldInfo info = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
            info.Typ = BT_Typ.Sonstige;

            BT_ErfassungsfeldInfo<Boolean?> b = BT_ErfassungsfeldFabrik.InfoBool(_schluessel, _anzeigetext);
            b.Typ = _typ;
            b.Wert = false;

            info.Add(b);
            return info;
        }
        #endregion

        #region GetVorschauOhnePruefungZeile
        /// <summary>
        /// Builds the same "GruppeButtonZeile" row, but the type is fixed to Button and it is
        /// flagged for preview without checks.
        /// </summary>
        private BT_ErfassungsfeldInfo GetVorschauOhnePruefungZeile(string _schluessel, String _anzeigetext)
        {
            BT_ErfassungsfeldInfo info = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
            info.Typ = BT_Typ.Sonstige;

            BT_ErfassungsfeldInfo<Boolean?> b = BT_ErfassungsfeldFabrik.InfoBool(_schluessel, _anzeigetext);
            b.Typ = BT_Typ.Button;
            b.Wert = false;
            // The flag is added with AddKennzeichen here, while GetButtonZeile2 assigns
            // Kennzeichen directly.
            b.AddKennzeichen(BT_Kennzeichen.VorschauOhnePruefung);

            info.Add(b);
            return info;
        }
        #endregion


        #region AuszahlungskontoIdentisch - Prüft die Bankverbindungen der Partner
        /// <summary>
        /// Prüft, ob der Partner Bankverbindungen hat und keine davon eine Kontoverbindung ist
        /// </summary>
        /// <param name="_p"></param>
        /// <returns></returns>
        protected static bool AuszahlungskontoIdentisch(BT_Partner _p)
        {
            // A missing partner counts as not identical.
            if (_p == null)
            {
                return false;
            }

            // A partner with no bank details gives false. For example, two entries that are both
            // not Kontoverbindung give true, but if either one is Kontoverbindung the result is
            // false.
            if (_p.Bankverbindung.Any())
            {
                return !_p.Bankverbindung.Any(_bv => _bv.Bankverbindung == BT_ST_TypDerBankverbindung.Kontoverbindung);
            }
            return false;
        }

        /// <summary>
        /// Prüft, ob kein Partner eine Bankverbindung vom Typ Kontoverbindung hat
        /// </summary>
        /// <param name="_taa"></param>
        /// <returns></returns>
        public bool AuszahlungskontoIdentisch(BT_TAA _taa)
        {
            // A missing application gives false, like a missing partner in the static overload.
            if (_taa != null)
            {
                // Here a partner with no bank details does not count against the result, and an
                // application with no partners gives true. The static overload would give false
                // for such a partner.
                return !_taa.Partner.Any(_p => _p.Bankverbindung.Any(_bv =>_bv.Bankverbindung == BT_ST_TypDerBankverbindung.Kontoverbindung));
            }
            return false;
        }
        #endregion
        #endregion
        #endregion
    }
    #endregion
}
