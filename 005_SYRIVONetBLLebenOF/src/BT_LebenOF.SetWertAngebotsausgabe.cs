/*
 * Copies the values a user has entered on the offer screens into the life-insurance business
 * objects: personal data, how much offer output to produce, e-mail parties, the intermediary
 * number and page-by-page document choices. SetWertTabAusgabe walks the top-level field groups and
 * passes each child field to a person, advice or output setter. SetWertAngebot handles only the
 * output-scope fields and then calls SetWertFuerAngebotsausgabe. That method turns a chosen scope
 * into document settings through SetzeAusgabeAusUmfang, and it sends the remaining fields to
 * SetWertFuerIndividuelleAuswahl. The product used is the compass product when IstBUkompass is set
 * and otherwise the life product; the offer object is TAA or the one passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Oberflächenabhängiger Teil für Lebenfachkomponente.
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Methoden

        #region ElternKind

        /// <summary>
        /// Spreads a new end age for the quick-help cover to the linked parts.
        /// BT_ZVS_SH.SetEndalter gets base.AktualisiereEndalterFuerElementarprodukt as a callback,
        /// which it can use on the elementary products.
        /// </summary>
        public void SHEndalterAktualisierung(BT_Person _person, BT_Produkt _lebenProdukt, int? _endalterSH)
        {
            BT_ZVS_SH.SetEndalter(_endalterSH, _person, _lebenProdukt, _lebenProdukt.GetSchnellHilfeSHOderSHR(_person), base.AktualisiereEndalterFuerElementarprodukt);

            // For a self-employed disability product the occupational-disability premium waiver
            // also gets the end age as it was passed in, before any override below.
            if (_lebenProdukt.IstBUSelbstaendig())
            {
                base.SetBuzEndalterBeitragsbefreiung(_endalterSH, _lebenProdukt, _person, this.AlleBuzAuspraegungen);
            }

            // For disability or term-life products, an end age already set on the premium waiver
            // wins over the passed value. For example, with a passed 67 and a waiver end age of
            // 65, SetSHBEndalterBeitragsbefreiung receives 65. With no waiver, or a waiver without
            // an end age, it receives 67.
            if (_lebenProdukt.IstBUSelbstaendig() || _lebenProdukt.IstRisikoLebensversicherung())
            {
                BT_ArbeitskraftAbsicherung _beitragsbefreiung = _lebenProdukt.GetBeitragsbefreiung(_person);
                if (_beitragsbefreiung != null)
                {
                    if (_beitragsbefreiung.Endalter.HasValue)
                    {
                        _endalterSH = _beitragsbefreiung.Endalter.Value;
                    }
                }
                base.SetSHBEndalterBeitragsbefreiung(_endalterSH, _lebenProdukt, _person);
            }
        }

        #endregion ElternKind

        #region IBT_Oberflaechensteuerung Members

        /// <summary>
        /// Returns at once when the list is null or empty. Groups whose key matches none of the
        /// three cases below are linked but otherwise ignored.
        /// </summary>
        public void SetWertTabAusgabe(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }
            foreach (BT_ErfassungsfeldInfo iGruppenInfo in _erfassungInfos)
            {
                // Links parents and children first, for every group, before any of the setters
                // below read the group.
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(iGruppenInfo);
                // Versicherter Kunde
                if (iGruppenInfo.Schluessel == "GruppeAnschrift")
                {
                    foreach (BT_ErfassungsfeldInfo iErfassungsfeldInfo in iGruppenInfo.KindInfos)
                    {
                        if (iErfassungsfeldInfo.Schluessel == "KundeVersichern")
                        {
                            this.setWertPerson(iErfassungsfeldInfo, this.KundeAlsPerson);
                        }
                        if (iErfassungsfeldInfo.Schluessel == "GruppeAnschriftKunde")
                        {
                            this.SetterFuerKindInfoPerson(iErfassungsfeldInfo, this.KundeAlsPerson);
                        }
                        // The first insured person and the co-insured person are filled the same
                        // way. Their own fields are set first, then SetAdresseUebernehmen may take
                        // over the customer's address.
                        if (iErfassungsfeldInfo.Schluessel == "GruppeAnschriftVP")
                        {
                            this.SetterFuerKindInfoPerson(iErfassungsfeldInfo, this.VersichertePerson);
                            this.SetAdresseUebernehmen(iErfassungsfeldInfo, this.KundeAlsPerson, this.VersichertePerson);
                        }
                        if (iErfassungsfeldInfo.Schluessel == "GruppeAnschriftVP2")
                        {
                            this.SetterFuerKindInfoPerson(iErfassungsfeldInfo, this.MitVersichertePerson);
                            this.SetAdresseUebernehmen(iErfassungsfeldInfo, this.KundeAlsPerson, this.MitVersichertePerson);
                        }
                    }
                }

                // Angebotsausstellung Beratungsbogen
                if (iGruppenInfo.Schluessel == "GruppeAngebotMitBeratungsbogen")
                {
                    foreach (BT_ErfassungsfeldInfo iErfassungsfeldInfo in iGruppenInfo.KindInfos)
                    {
                        this.SetWertBeratung(iErfassungsfeldInfo, this.KundeAlsPerson);
                    }
                }

                // Angebotsausgabe
                if (iGruppenInfo.Schluessel == "GruppeAngebotsausgabe")
                {
                    // Chosen once per group and used for every child field. TAA is always the
                    // offer object here, unlike SetWertAngebot, which takes one as a parameter.
                    SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt lProdukt = this.IstBUkompass ? this.KompassProdukt : this.LebenProdukt;
                    foreach (BT_ErfassungsfeldInfo iErfassungsfeldInfo in iGruppenInfo.KindInfos)
                    {
                        this.SetWertFuerAngebotsausgabe(iErfassungsfeldInfo, lProdukt, this.TAA);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when the person is null. Birth date and occupation go through this class's
        /// own setWertPerson; every other child field goes through the generic
        /// BT_BasisOF.SetWertFuerPerson.
        /// </summary>
        public void SetterFuerKindInfoPerson(BT_ErfassungsfeldInfo _efi, BT_Person _welchePerson)
        {
            foreach (BT_ErfassungsfeldInfo iErfassungsfeldInfo in _efi.KindInfos)
            {
                if (_welchePerson != null)
                {
                    if (iErfassungsfeldInfo.Schluessel == "GebDat"
                        || iErfassungsfeldInfo.Schluessel == "Beruf"
                        )
                    {
                        setWertPerson(iErfassungsfeldInfo, _welchePerson);
                    }
                    else
                    {
                        BT_BasisOF.SetWertFuerPerson(iErfassungsfeldInfo, _welchePerson);
                    }
                }
            }
        }

        /// <summary>
        /// Untyped entry point. A null argument goes through to SetWertAngebot, which returns early
        /// on it. Any other object that is not a BT_TAA is logged and thrown as a BT_Exception.
        /// </summary>
        public void SetWertAngebotObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _taa)
        {
            BT_TAA ltaa = _taa as BT_TAA;
            if (_taa != null && ltaa == null)
            {
                BT_Exception le = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.KeinFehler, null, "setWertAngebotObj benötigt BT_TAA"), null);
                Log4BT.Fehler(BT_LogBereich.Presentation, le, "setWertAngebotObj benötigt BT_TAA");
                throw le;
            }
            this.SetWertAngebot(_erfassungsfeldInfo, ltaa);
        }

        /// <summary>
        /// Returns without effect when the field or the offer is null, or when the field is marked
        /// as not to be set. Among all keys, only the two output-scope keys are handled; the switch
        /// skips every other key.
        /// </summary>
        public virtual void SetWertAngebot(BT_ErfassungsfeldInfo _erfassungInfo, BT_TAA _taa)
        {
            if (_erfassungInfo == null)
            {
                return;
            }
            if (_taa == null)
            {
                return;
            }
            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungInfo))
            {
                return;
            }
            String lSchluessel = _erfassungInfo.Schluessel;
            switch (lSchluessel)
            {
                case "UmfangAusgabe":
                case "UmfangAusgabeAbschluss":
                    String lUmfang = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);
                    // A field with no text leaves the offer untouched, so neither tab nor document
                    // settings change.
                    if (lUmfang != null)
                    {
                        if (lSchluessel == "UmfangAusgabe")
                        {
                            BT_UmfangDerAusgabeReiterAusgabe.SetUmfangDerAusgabeReiterAusgabe(lUmfang, _taa);
                        }
                        // For "UmfangAusgabe" the scope is written to the output tab here and then handed to
                        // SetWertFuerAngebotsausgabe, where "UmfangAusgabe" writes it once more;
                        // the second write carries the same value.
                        BT_Produkt lProdukt = this.IstBUkompass ? this.KompassProdukt : this.LebenProdukt;
                        this.SetWertFuerAngebotsausgabe(_erfassungInfo, lProdukt, _taa);
                    }
                    break;
            }
        }

        /// <summary>
        /// Central setter for the output tab. Scope fields are written here, e-mail fields get a
        /// partner and the intermediary number goes to the current intermediary. Every other key is
        /// tried as an individual page choice, then as an application field, then as a person
        /// field, in that order.
        /// </summary>
        public void SetWertFuerAngebotsausgabe(BT_ErfassungsfeldInfo _erfassungInfo, BT_Produktbaustein _produktbaustein, BT_TAA _taa)
        {
            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungInfo))
            {
                return;
            }
            String lSchluessel = _erfassungInfo.Schluessel;
            switch (lSchluessel)
            {
                case "UmfangAusgabe":
                case "UmfangAusgabeAbschluss":
                    // When the field was changed, document requests and files already produced are
                    // removed first, so the new scope does not mix with old output. The removal
                    // also happens when the new text is null.
                    if (BT_DMSchnittstelleErweiterungen.IstAktualisiert(_erfassungInfo))
                    {
                        BT_UmfangDerAusgabeReiterAusgabe.LöscheDokumentanforderungenUndDateien(_taa);
                    }
                    String lUmfang = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);
                    if (lUmfang != null)
                    {
                        // The plain key writes the scope to the output tab; the closing variant
                        // writes it to the closing tab. Both then derive the same document
                        // settings.
                        if (lSchluessel == "UmfangAusgabe")
                        {
                            BT_UmfangDerAusgabeReiterAusgabe.SetUmfangDerAusgabeReiterAusgabe(lUmfang, _taa);
                        }
                        else
                        {
                            BT_UmfangDerAusgabeReiterAusgabe.SetUmfangDerAusgabeReiterAbschluss(lUmfang, _taa);
                        }

                        this.SetzeAusgabeAusUmfang(_taa, lUmfang, _produktbaustein);
                    }
                    break;
                case "EmailAdresseEmpfaengerKundeAngebotVerschluesselnSenden":
                case "EmailAdresseAbsenderVermittlerAngebotVerschluesselnSenden":
                case "EmailAdresseCcAngebotVerschluesselnSenden":
                    BT_Partner pSetwert = null;
                    // For a company pension product, the recipient is the first employer of the
                    // insured person rather than the customer. Sender and CC are the first
                    // intermediary in either branch. A building block that is not a BT_Produkt
                    // takes the non-pension branch.
                    if (_produktbaustein is BT_Produkt && (_produktbaustein as BT_Produkt).IstBav())
                    {
                        BT_Person lVersichertePerson = this.VersichertePerson;
                        // Without an insured person, a pension recipient field keeps a null
                        // partner, and that null is passed on to SetWertPerson.
                        if (lVersichertePerson != null && _erfassungInfo.Schluessel == "EmailAdresseEmpfaengerKundeAngebotVerschluesselnSenden")
                        {
                            pSetwert = this.Daten.GetArbeitgeber(lVersichertePerson.PartnerID).FirstOrDefault();
                        }
                        if (_erfassungInfo.Schluessel == "EmailAdresseAbsenderVermittlerAngebotVerschluesselnSenden" ||
                                _erfassungInfo.Schluessel == "EmailAdresseCcAngebotVerschluesselnSenden")
                        {
                            pSetwert = this.Daten.GetVermittler().FirstOrDefault();
                        }
                    }
                    else
                    {
                        if (_erfassungInfo.Schluessel == "EmailAdresseEmpfaengerKundeAngebotVerschluesselnSenden")
                        {
                            pSetwert = this.Kunde;
                        }
                        if (_erfassungInfo.Schluessel == "EmailAdresseAbsenderVermittlerAngebotVerschluesselnSenden" ||
                                _erfassungInfo.Schluessel == "EmailAdresseCcAngebotVerschluesselnSenden")
                        {
                            pSetwert = this.Daten.GetVermittler().FirstOrDefault();
                        }
                    }
                    BT_BasisOF.SetWertPerson(_erfassungInfo, pSetwert, null);

                    break;

                case "Abschluss":
                    BT_Vermittler lVermittler = this.AktuellerVermittler;
                    // Only an intermediary who already has an insurer-side number is touched;
                    // otherwise the field is ignored.
                    if (lVermittler != null && lVermittler.VermittlernummerVU != null)
                    {
                        String lVermittlernummer = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);
                        if (lVermittlernummer != null)
                        {
                            lVermittler.VermittlernummerVU = lVermittlernummer;
                        }
                        // Niederlassungsnummer setzen
                        BT_Niederlassungsdaten lNiederlassungsdaten = lVermittler.Niederlassungsdaten;
                        // The branch data uses the same entered number for both support and
                        // collection.
                        if (lNiederlassungsdaten != null)
                        {
                            lNiederlassungsdaten.Betreuung = lVermittlernummer;
                            lNiederlassungsdaten.Inkasso = lVermittlernummer;
                        }
                    }
                    break;
                case "EmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG":
                    BT_BasisOF.SetWertPerson(_erfassungInfo, this.AktuellerVermittlerAlsJurPerson, null);
                    break;
                default:
                    // Each of the three setters is called in turn with the same field. For pension
                    // contracts the policyholder supplies the person data, otherwise the customer
                    // does.
                    this.SetWertFuerIndividuelleAuswahl(_erfassungInfo, _produktbaustein);
                    BT_BasisOF.SetWertAntrag(_erfassungInfo, this.Antrag);
                    BT_BasisOF.SetWertPerson(_erfassungInfo, this.Antrag.HatBav() ? this.VersicherungsNehmer : this.Kunde, null);
                    break;
            }
        }

        /// <summary>
        /// Turns a scope text into document settings. The first chain picks at most one predefined
        /// scope. The separate chain after it handles the individual scope and the
        /// tax/social-security analysis pages. A text that matches nothing changes nothing.
        /// </summary>
        public void SetzeAusgabeAusUmfang(BT_Geschaeftsvorgang _daten, String _umfang, BT_Produktbaustein _produktbaustein)
        {
            BT_Produkt lProdukt = this.IstBUkompass ? this.KompassProdukt : this.LebenProdukt;
            // Null when the passed transaction is not a BT_TAA; the offer-based setters below then
            // receive null.
            BT_TAA lTAA = _daten as BT_TAA;

            // The detailed offer is compared against the key of a BT_UmfangDerAusgabeReiterAusgabe
            // entry. All other scopes are compared against enumeration names turned into text.
            if (_umfang == BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebot.Schluessel)
            {
                this.SetzeAusgabeAusfuehrlichesAngebot(lTAA);
            }
            else if (_umfang == BT_Enumerationen.BT_UmfangAusgabe.Kurzdarstellung.ToString())
            {
                this.SetzeKurzausgabeFuerAngebot(lTAA);
            }
            else if (_umfang == BT_Enumerationen.BT_UmfangAusgabe.VerbraucherinformationenGemaessVVG.ToString())
            {
                this.SetzeVerbraucherinformationenGesamt(lProdukt);
            }
            else if (_umfang == BT_Enumerationen.BT_UmfangAusgabe.Vollstaendig.ToString())
            {
                this.SetzeAusgabeVollstaendigGemaessVVGFuerAngebot();
            }
            else if (_umfang == BT_Enumerationen.BT_UmfangAusgabe.AntragAusfertigungFuerGD.ToString())
            {
                this.SetzeDruckausgabeAntragAusfertigungFuerEvrador(lProdukt, false, true, true);
            }
            else if (_umfang == BT_Enumerationen.BT_UmfangAusgabe.AusfuehrlichesAngebotInklusiveAntrag.ToString())
            {
                this.SetzeAusgabeAusfuehrlichesAngebotInklusiveAntrag(lTAA);
            }
            else if (_umfang == BT_Enumerationen.BT_UmfangAusgabe.AusfuehrlichesAngebotInklusiveAntragUndKundeninfos.ToString())
            {
                this.SetzeAusgabeAusfuehrlichesAngebotInklusiveAntragUndKundeninfos(lTAA);
            }


            // The individual scope starts from the short offer output as its base. Page choices
            // made elsewhere then adjust it.
            if (_umfang == BT_Enumerationen.BT_UmfangAusgabe.Individuell.ToString())
            {
                this.SetzeKurzausgabeFuerAngebot(lTAA);
                // BAV hat andere Kundeninformationen
                if (!((_produktbaustein as BT_Produkt)?.IstBav() ?? false))
                {
                    base.SetzeAlleBenoetigteAnlagenZumAntrag(_produktbaustein, false);
                }
            }
            else if (_umfang == BT_Enumerationen.BT_UmfangAusgabe.AusgabeseitenSteuerSVAnalyse.ToString())
            {
                // Always uses LebenProdukt, even in compass mode, unlike the other branches.
                this.SetzeAusgabeSteuerSvAnalyse(this.LebenProdukt, _daten);
            }
        }

        /// <summary>
        /// Applies checkbox page choices. It only works when either the offer or the closing
        /// document selection is set to the individual scope; otherwise it returns before touching
        /// anything, including the free text.
        /// </summary>
        public void SetWertFuerIndividuelleAuswahl(BT_ErfassungsfeldInfo _gruppenEfi, BT_Produktbaustein _produktbaustein)
        {
            if (_gruppenEfi == null)
            {
                return;
            }
            if (this.Daten.Dokumentenauswahl != BT_Enumerationen.BT_UmfangAusgabe.Individuell.ToString() &&
                this.Daten.DokumentenauswahlAbschluss != BT_Enumerationen.BT_UmfangAusgabe.Individuell.ToString())
            {
                return;
            }
            switch (_gruppenEfi.Schluessel)
            {
                case "GruppeAngebotAntrag":
                    // Each sub-group is matched against at most one branch of the chain. Unset
                    // checkboxes (no bool value) are skipped, so they keep their earlier state.
                    foreach (BT_ErfassungsfeldInfo iGruppeEfi in _gruppenEfi.KindInfos)
                    {
                        if (iGruppeEfi.Schluessel == "GruppeAngebotMitPCAntrag"
                            || iGruppeEfi.Schluessel == "GruppeVerbraucherInformationen"
                            || iGruppeEfi.Schluessel == "GruppeAngebot"
                            || iGruppeEfi.Schluessel == "GruppeAntrag")
                        {
                            foreach (BT_ErfassungsfeldInfo ikindInfo in iGruppeEfi.KindInfos)
                            {
                                String lSchluessel = ikindInfo.Schluessel;
                                Boolean? lwert = BT_DMSchnittstelleErweiterungen.WertBool(ikindInfo);
                                if (lwert.HasValue)
                                {
                                    this.SetSeitenAuswahlEintrag(lSchluessel, lwert.Value, _produktbaustein);
                                }
                            }
                        }
                        else if (iGruppeEfi.Schluessel == "GruppeVerbraucherInformationenZweiteHauptversicherung")
                        {
                            foreach (BT_ErfassungsfeldInfo ikindInfo in iGruppeEfi.KindInfos)
                            {
                                Boolean? lwert = BT_DMSchnittstelleErweiterungen.WertBool(ikindInfo);
                                if (lwert.HasValue)
                                {
                                    // Pages for the second main insurance go to the product
                                    // carrying it. In compass mode null is passed instead.
                                    SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt lProdukt = this.IstBUkompass ? null : this.LebenProduktMitZweiterHV;
                                    this.SetSeitenAuswahlEintrag(ikindInfo.Schluessel, lwert.Value, lProdukt);
                                }
                            }
                        }
                        else if (iGruppeEfi.Schluessel == "GruppeVerbraucherInformationenKrankenUnfallZusatz" && this.TAA.HatKrankenVersicherung() && this.TAA.HatUnfallZusatzVersicherung())
                        {
                            foreach (BT_ErfassungsfeldInfo ikindInfo in iGruppeEfi.KindInfos)
                            {
                                Boolean? lwert = BT_DMSchnittstelleErweiterungen.WertBool(ikindInfo);
                                if (lwert.HasValue)
                                {
                                    this.SetSeitenAuswahlEintrag(ikindInfo.Schluessel, lwert.Value, this.TAA.GetKrankenProdukt());
                                }
                            }
                        }
                        else if (iGruppeEfi.Schluessel == "GruppeVerbraucherInformationenKrankenZusatz" && this.TAA.HatKrankenVersicherung())
                        {
                            foreach (BT_ErfassungsfeldInfo ikindInfo in iGruppeEfi.KindInfos)
                            {
                                Boolean? lwert = BT_DMSchnittstelleErweiterungen.WertBool(ikindInfo);
                                if (lwert.HasValue)
                                {
                                    this.SetSeitenAuswahlEintrag(ikindInfo.Schluessel, lwert.Value, this.TAA.GetKrankenProdukt());
                                }
                            }
                        }
                        else if (iGruppeEfi.Schluessel == "GruppeVerbraucherInformationenUnfallZusatz" && this.TAA.HatUnfallZusatzVersicherung())
                        {
                            foreach (BT_ErfassungsfeldInfo ikindInfo in iGruppeEfi.KindInfos)
                            {
                                Boolean? lwert = BT_DMSchnittstelleErweiterungen.WertBool(ikindInfo);
                                if (lwert.HasValue)
                                {
                                    this.SetSeitenAuswahlEintrag(ikindInfo.Schluessel, lwert.Value, this.TAA.GetUnfallZusatzProdukt());
                                }
                            }
                        }
                    }
                    break;
                case "GruppeVerbraucherInformationen":
                    // A child's own checkbox is applied whether or not it is the nested group.
                    // Children of the nested group are applied first, then the child itself.
                    foreach (var ikindInfo in _gruppenEfi.KindInfos)
                    {
                        if (ikindInfo.Schluessel == "GruppeAngebotMitPCAntrag")
                        {
                            foreach (var jkindInfo in ikindInfo.KindInfos)
                            {
                                Boolean? lwert = BT_DMSchnittstelleErweiterungen.WertBool(jkindInfo);
                                if (lwert.HasValue)
                                {
                                    this.SetSeitenAuswahlEintrag(jkindInfo.Schluessel, lwert.Value, _produktbaustein);
                                }
                            }
                        }
                        Boolean? lwert2 = BT_DMSchnittstelleErweiterungen.WertBool(ikindInfo);
                        if (lwert2.HasValue)
                        {
                            this.SetSeitenAuswahlEintrag(ikindInfo.Schluessel, lwert2.Value, _produktbaustein);
                        }

                        // The customer-information checkbox also toggles the customer information
                        // pages as a whole, called with an empty key.
                        if (lwert2.HasValue && ikindInfo.Schluessel == "Kundeninformationsseiten")
                        {
                            this.SetzeKundenInformationen("", lwert2.Value, _produktbaustein);
                        }
                    }
                    break;
                // The four attachment and information groups share one handler, which applies each
                // direct child.
                case "GruppeAnlagenZumAntrag":
                case "GruppeZusatzerklaerungen":
                case "GruppeKundeninformationen":
                case "GruppeVerkaufshilfen":
                    this.SetWertFuerGruppeKundeninformationen(_gruppenEfi, _produktbaustein);
                    break;
            } // end of switch

            // Freitext für das Anschreiben an den VN im Angebotsausgabe Anschreiben setzen
            BT_ErfassungsfeldInfo lefiAnschreibenFreitext = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(_gruppenEfi, new String[] { "AnschreibenIndividuellFreitext" });
            if (lefiAnschreibenFreitext != null)
            {
                // A building block that is not a BT_Produkt is passed on as null.
                this.SetzeAnschreibenFreitext(lefiAnschreibenFreitext, _produktbaustein as BT_Produkt); // normalerweise ein Produkt
            }
        }

        /// <summary>
        /// Only direct children are read; nested groups are not searched. Children without a bool
        /// value are skipped. Each key is passed on so the matching customer-information page is
        /// switched on or off.
        /// </summary>
        public void SetWertFuerGruppeKundeninformationen(BT_ErfassungsfeldInfo _erfassungInfo, BT_Produktbaustein _produktbaustein)
        {
            foreach (BT_ErfassungsfeldInfo iKindInfo in _erfassungInfo.KindInfos)
            {
                String lSchluessel = iKindInfo.Schluessel;
                Boolean? lwert = BT_DMSchnittstelleErweiterungen.WertBool(iKindInfo);
                if (lwert.HasValue)
                {
                    this.SetzeKundenInformationen(lSchluessel, lwert.Value, _produktbaustein);
                }
            }
        }

        #endregion IBT_Oberflaechensteuerung Members

        #endregion Methoden
    }
}
