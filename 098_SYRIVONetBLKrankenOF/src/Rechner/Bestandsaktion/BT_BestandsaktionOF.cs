/*
 * Drives the health-insurance batch campaign screen: it builds the entry-field tree (campaign
 * choice, tariffs, batch application data, hidden control flags), reads values into it through the
 * GetWert* delegates, and writes user input back through SetWert and the SetWert* setters into the
 * shared Antrag and Daten model. Five campaign kinds, held in flags such as IstZentraleAktion,
 * decide which fields, tariffs and buttons appear. The batch kinds apply a one-time template that
 * creates an employer and makes it the policyholder, and GetAngebotErfassungsfelder undoes that
 * through ResetTemplate once no batch kind is active. ErzeugeDruckausgabe and ErzeugeMusterdatei
 * hand the model to a processor chosen by campaign kind and write the resulting files.
 */
#region Using_Directives
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.BL.KrankenBestandsaktion;
using SYRIVO.Net.BL.KrankenBestandsaktion.Daten;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;
#endregion Using_Directives

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Bestandsaktion
{
    /// <summary>
    /// Members such as the campaign flags, BetrieblicheKrankenversicherung, Daten, TechnischeDaten,
    /// TAA and the GetWertProdukt/SetWertProdukt pair are used here without being declared in this
    /// class; this class decides field layout and side effects per campaign kind on top of them.
    /// </summary>
    public class BT_BestandsaktionOF : BT_KrankenOF
    {
        #region Felder
        /// <summary>
        /// Only read through BasisOf, which rebuilds it when Daten or the current user is replaced.
        /// </summary>
        private BT_BasisOF _basisOf;
        #endregion Felder


        #region Eigenschaften

        /// <summary>
        /// Raw content of the loaded customer-potential file. It is set back to null together with
        /// Dateiname whenever SetWertDaten changes the campaign kind.
        /// </summary>
        public byte[] Eingabe { get; set; }

        /// <summary>
        /// Kept in TechnischeDaten under AktionDateiName, so it travels with the model.
        /// GetAktionExpander shows it as a hint under the campaign combo box, and a campaign change
        /// resets it to null.
        /// </summary>
        protected string Dateiname
        {
            private get { return TechnischeDaten.GetWertZuSchluessel("AktionDateiName"); }
            set { TechnischeDaten.SetzeWertZuSchluessel("AktionDateiName", value); }
        }

        /// <summary>
        /// Passes straight through to the base. Because it is sealed, the constructor's uses of
        /// Antrag can't dispatch to a subclass override whose fields are not yet initialized.
        /// </summary>
        public sealed override BT_Antrag Antrag
        {
            get { return base.Antrag; }
            set { base.Antrag = value; }
        }

        /// <summary>
        /// Marks that SetzteTemplate has already written the batch defaults, so later SetWert calls
        /// don't overwrite the user's edits with them again. ResetTemplate sets it back to false.
        /// It is held only in memory, not in TechnischeDaten.
        /// </summary>
        private bool IstStapelZentaTorTemplateGesetzt { get; set; }

        /// <summary>
        /// False here. An override returning true switches on the newer layout: a campaign must be
        /// chosen before further groups appear, action buttons come from GetAngebotButtons instead
        /// of the control-flag group, and file buttons appear in the campaign group.
        /// </summary>
        internal virtual bool IstBestandsaktionOfNeu
        {
            get { return false; }
        }
        #endregion Eigenschaften


        #region InfoDelegaten
        /// <summary>
        /// Delegate form bound to the model's current Daten, used where fields are registered
        /// without a separate target object.
        /// </summary>
        public object GetWertDatenObj(BT_ErfassungsfeldInfo efi)
        {
            return GetWertDaten(efi, Daten);
        }
        /// <summary>
        /// Resolves a field value by key from the campaign state and the application. All Zad* keys
        /// answer the same way: Firma when the partner in that role has a different ID from the
        /// insured person, and Arbeitnehmer when they match. For example, a policyholder pointing
        /// at the employer created by SetzeArbeitgeber yields Firma. Unknown keys and roles without
        /// a partner give null.
        /// </summary>
        public object GetWertDaten(BT_ErfassungsfeldInfo efi, BT_Geschaeftsvorgang gevo)
        {
            if (gevo == null)
            {
                return null;
            }

            string schl = efi.Schluessel;
            switch (schl)
            {
                case "WahlAktion":
                    // After SetWertDaten at most one flag is true, because each flag is compared
                    // against the same parsed value, so the order of these checks does not change
                    // the result.
                    if (IstZentraleAktion)
                        return KrankenBasis.BT_KrankenBasis.Aktion.Zentrale.ToString();
                    else if (IstDezentraleAktion)
                        return KrankenBasis.BT_KrankenBasis.Aktion.Dezentrale.ToString();
                    else if (IstZentatorBkv)
                        return KrankenBasis.BT_KrankenBasis.Aktion.ZentatorBkv.ToString();
                    else if (IstTelefonverkauf)
                        return KrankenBasis.BT_KrankenBasis.Aktion.Telefonverkauf.ToString();
                    else if (IstZentatorBkvSyvizo)
                        return KrankenBasis.BT_KrankenBasis.Aktion.ZentatorBkvSyvizo.ToString();
                    else
                        return null;

                case "Aktionsbezeichnung":
                    // Null when no BT_BestandsaktionDaten is attached. GetAktionExpander removes
                    // them for every kind other than the central campaign.
                    BT_BestandsaktionDaten daten = gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().FirstOrDefault();
                    return daten != null ? BT_AktionInfo.Create(daten) : null;

                case "ZadVersicherungsnehmer":
                    if (Antrag.Versicherungsnehmer != null)
                        return Antrag.Versicherungsnehmer.PartnerID != VersichertePerson.PartnerID ? "Firma" : "Arbeitnehmer";
                    break;

                case "ZadVersichertePerson":
                    return "Arbeitnehmer";

                case "ZadBeitragszahler":
                    if (Antrag.Beitragszahler != null)
                        return Antrag.Beitragszahler.PartnerID != VersichertePerson.PartnerID ? "Firma" : "Arbeitnehmer";
                    break;

                case "ZadBeitragsrueckerstattung":
                    if (Antrag.EmpfaengerBeitragsrueckerstattung != null)
                        return Antrag.EmpfaengerBeitragsrueckerstattung.PartnerID != VersichertePerson.PartnerID ? "Firma" : "Arbeitnehmer";
                    break;

                case "ZadKorrespondenzpartner":
                    // Without a separate postal recipient, the policyholder receives the mail, so
                    // VN_ID is compared instead.
                    return (Antrag.AbweichenderPostempfaenger != null ? Antrag.AbweichenderPostempfaenger.PartnerID : VN_ID) != VersichertePerson.PartnerID ? "Firma" : "Arbeitnehmer";

                case "ZadLeistungsempfaenger":
                    // The beneficiary of the death benefit right stands for the benefit recipient.
                    // If there is no such right or no beneficiary, the field stays empty.
                    BT_Bezugsrecht bezugsrechtTod = Verkaufsprodukt.GetBezugsrecht(BT_ST_Leistungsfall.Tod_00);
                    if (bezugsrechtTod != null && bezugsrechtTod.Bezugsberechtigter != null)
                        return bezugsrechtTod.Bezugsberechtigter.PartnerID != VersichertePerson.PartnerID ? "Firma" : "Arbeitnehmer";
                    break;
            }
            return null;
        }

        /// <summary>
        /// Adapter for the object-typed delegate signature: any target other than a BT_Partner
        /// yields null.
        /// </summary>
        public object GetWertPartnerObj(BT_ErfassungsfeldInfo efi, object part)
        {
            BT_Partner partner = part as BT_Partner;
            return partner != null ? GetWertPartner(efi, partner) : null;
        }
        public object GetWertPartner(BT_ErfassungsfeldInfo efi, BT_Partner partner)
        {
            if (partner == null)
            {
                return null;
            }

            string schl = efi.Schluessel;
            // The number is stored as text. It is returned only when it parses as an int, so a
            // non-numeric stored value reads as null instead of failing.
            if (schl == "Gruppenvertragsnummer" && partner.Gruppenvertragspartner != null)
            {
                int temp;
                if (int.TryParse(partner.Gruppenvertragspartner.Gruppenvertragsnummer, out temp))
                {
                    return temp;
                }
            }
            return null;
        }

        public object GetWertAntragObj(BT_ErfassungsfeldInfo efi, object antr)
        {
            BT_Antrag antrag = antr as BT_Antrag;
            return antrag != null ? GetWertAntrag(efi, antrag) : null;
        }
        /// <summary>
        /// Serves the three keys of the declarations group built in GetAntragErfassungsfelder.
        /// MeldelisteFuerMonat is backed by Erstelldatum_DateTime, not by a field of its own.
        /// </summary>
        public object GetWertAntrag(BT_ErfassungsfeldInfo efi, BT_Antrag antrag)
        {
            if (antrag == null)
            {
                return null;
            }

            switch (efi.Schluessel)
            {
                case "Ort":
                    if (antrag.Antragsort != null)
                    {
                        return antrag.Antragsort;
                    }
                    break;

                case "Datum":
                    return antrag.Antragsdatum_DateTime;

                case "MeldelisteFuerMonat":
                    return antrag.Erstelldatum_DateTime;
            }
            return null;
        }

        public object GetWertTarifObj(BT_ErfassungsfeldInfo efi, object tar)
        {
            BT_Tarif tarif = tar as BT_Tarif;
            return tarif != null ? GetWertTarif(efi, tarif) : null;
        }
        /// <summary>
        /// Only the age surcharge is read per tariff. GetTarifExpander binds this field to the SG2A
        /// tariff of the product.
        /// </summary>
        public object GetWertTarif(BT_ErfassungsfeldInfo efi, BT_Tarif tarif)
        {
            if (tarif == null || efi == null)
            {
                return null;
            }

            string schl = efi.Schluessel;
            if (schl == "Alterszuschlag")
            {
                return BT_AlterszuschlagInfo.Getter(tarif);
            }
            return null;
        }

        public object GetWertSteuerungButtonsObj(BT_ErfassungsfeldInfo efi)
        {
            return GetWertSteuerungButtons(efi);
        }
        /// <summary>
        /// Computes the hidden control flags read by the UI. With Dezentrale on a non-company
        /// product, StapelZentaTorJn is false and ButtonMusterJn, ButtonAnleitungJn,
        /// ButtonBeitragJn and ButtonPdfAntragJn are all true. With ZentatorBkv, only
        /// StapelZentaTorJn and ButtonPdfAntragJn are true. Keys not listed give false.
        /// </summary>
        public object GetWertSteuerungButtons(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "StapelZentaTorJn":
                    if (IstZentatorBkv)
                        return true;

                    if (IstTelefonverkauf)
                        return true;

                    if (IstZentatorBkvSyvizo)
                        return true;
                    break;

                case "ButtonMusterJn":
                case "ButtonAnleitungJn":
                    if (!IstZentraleAktion && !IstZentatorBkv && !IstTelefonverkauf && !IstZentatorBkvSyvizo)
                        return true;
                    break;

                case "ButtonBeitragJn":
                    if (!IstZentatorBkv && !IstTelefonverkauf && !IstZentatorBkvSyvizo)
                        return true;
                    break;

                case "ButtonPdfAntragJn":
                    // True for Zentrale and the three batch kinds. In any other state, including
                    // no kind chosen, it is true only when BetrieblicheKrankenversicherung is
                    // false.
                    if (IstZentraleAktion || IstZentatorBkv || IstTelefonverkauf || IstZentatorBkvSyvizo || !BetrieblicheKrankenversicherung)
                        return true;
                    break;
            }
            return false;
        }
        #endregion InfoDelegaten


        #region BasisGetter
        #region EigenschaftsGetter

        /// <summary>
        /// Lazily builds a BT_BasisOF that shares this object's Daten and user. A new instance is
        /// created whenever either no longer matches, so the helper does not keep working on a
        /// replaced model or user.
        /// </summary>
        private BT_BasisOF BasisOf
        {
            get
            {
                if (_basisOf == null || _basisOf.Daten != Daten || _basisOf.AktuellerBenutzer != AktuellerBenutzer)
                {
                    _basisOf = new BT_BasisOF { Daten = Daten, AktuellerBenutzer = AktuellerBenutzer };
                }
                return _basisOf;
            }
        }
        /// <summary>
        /// True once any of the five campaign kinds is set. Together with IstBestandsaktionOfNeu,
        /// it decides whether anything below the campaign group is built.
        /// </summary>
        private bool IstAktionAusgewählt
        {
            get { return IstZentraleAktion || IstDezentraleAktion || IstZentatorBkv || IstTelefonverkauf || IstZentatorBkvSyvizo; }
        }

        /// <summary>
        /// Both permission checks accept EntwicklerSicht in place of the specific right and return
        /// false when no user is set. They decide which batch entries GetAuswahllisteWahlAktion
        /// offers and whether the campaign combo box is visible at all.
        /// </summary>
        private bool DarfZentatorBkv
        {
            get { return AktuellerBenutzer != null && (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_ZentatorBKVErlaubt) || AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht)); }
        }
        private bool DarfTelefonverkauf
        {
            get { return AktuellerBenutzer != null && (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_TelefonverkaufErlaubt) || AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht)); }
        }

        /// <summary>
        /// Read-only lookup of the insured person's employer. Unlike GetArbeitgeber it never
        /// creates one, which lets ResetTemplate use it to detect template data.
        /// </summary>
        private BT_JuristischePerson Arbeitgeber
        {
            get { return Daten.GetArbeitgeber(VersichertePerson.PartnerID).OfType<BT_JuristischePerson>().FirstOrDefault(); }
        }
        /// <summary>
        /// Insured person of the first health product. First() throws InvalidOperationException if
        /// there is no product or it has no insured person. The constructor guards against this by
        /// adding a product with an insured person when none exists for its person.
        /// </summary>
        private BT_VersichertePerson VersichertePerson
        {
            get { return KrankenProdukte.First().VersichertePerson.First(); }
        }

        /// <summary>
        /// First BT_Person in the partner list. Later additions, such as the child person created
        /// in SetWertDaten, are appended and don't change which person is returned.
        /// </summary>
        private BT_Person VersichertePersonAlsPerson
        {
            get { return PartnerListe.OfType<BT_Person>().FirstOrDefault(); }
        }
        /// <summary>
        /// Looked up by VN_ID, with the first product as fallback for when no product belongs to
        /// VN_ID, for instance after SetzeArbeitgeber made the employer the policyholder.
        /// </summary>
        protected BT_KrankenProdukt KrankenProduktVersichertePerson
        {
            get { return HoleKrankenProdukt(VN_ID) ?? KrankenProdukte.First(); }
        }

        /// <summary>
        /// Write-only switch for the VermittlerdatenUebernommen entry: true stores the key, false
        /// deletes it. Only the key's presence carries meaning.
        /// </summary>
        private bool VermittlerAusBenutzer
        {
            set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel("VermittlerdatenUebernommen", "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("VermittlerdatenUebernommen");
                }
            }
        }
        #endregion EigenschaftsGetter
        #endregion BasisGetter


        #region AngebotOeffnenSetter
        /// <summary>
        /// Starts from a fresh application, which the chained constructor then fills with its
        /// required parts.
        /// </summary>
        public BT_BestandsaktionOF()
            : this(new BT_Antrag())
        {
        }

        /// <summary>
        /// Makes the model usable for the campaign screen by guaranteeing a sales product, a person
        /// with a fixed default birth date, a policyholder pointing at that person, an
        /// intermediary, and a health product for that person with monthly payment. Each step fills
        /// only what is missing, so an application passed in keeps its existing parts. The module
        /// name and the logging application name are set last.
        /// </summary>
        public BT_BestandsaktionOF(BT_Antrag antrag)
            : base(antrag)
        {
            BT_Verkaufsprodukt verkaufsprodukt = Verkaufsproduktlist.FirstOrDefault();
            if (verkaufsprodukt == null)
            {
                verkaufsprodukt = new BT_Verkaufsprodukt { ID = Guid.NewGuid().ToString() };
                Antrag.Verkaufsprodukt.Add(verkaufsprodukt);
            }
            BT_Person versicherteperson = VersichertePersonAlsPerson;
            if (versicherteperson == null)
            {
                versicherteperson = new BT_Person { Geburtsdatum_DateTime = new DateTime(1970, 1, 1), PartnerID = Guid.NewGuid().ToString() };
                PartnerListe.Add(versicherteperson);
            }
            if (Antrag.Versicherungsnehmer == null)
                Antrag.Versicherungsnehmer = new BT_Versicherungsnehmer { PartnerID = versicherteperson.PartnerID };

            // The lookup goes through BasisOf, which at this point is built on the Daten of this
            // application.
            if (BT_VermittlerBL.AktuellerVermittler(BasisOf) == null)
            {
                Daten.Vermittler.Add(Antrag.ErstelleNeuenVermittlerAlsJuristischePerson());
            }
            // Produkt Person setzen:
            if (HoleKrankenProdukt(versicherteperson.PartnerID) == null)
            {
                // New products start as monthly payment with insured-person type; ResetTemplate
                // later restores monthly payment the same way.
                BT_KrankenProdukt kranken_Produkt = new BT_KrankenProdukt { ID = Guid.NewGuid().ToString(), GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Monatlich_8, Versicherungsart = BT_ST_KVVersicherungart.Versicherte_01 };
                kranken_Produkt.VersichertePerson.Add(new BT_VersichertePerson { PartnerID = versicherteperson.PartnerID });
                verkaufsprodukt.Produkt.Add(kranken_Produkt);
            }
            Daten.Modulname = Modul.Bestandsaktion.ToString();
            Log4BT.Applikation = Daten.Modulname;
        }
        #endregion AngebotOeffnenSetter


        #region AntragOeffnenSetter
        /// <summary>
        /// Loads a stored offer, then replaces whatever intermediary came with it by a fresh one,
        /// drops contact and cooperation partners, marks the insured person as wanting health cover
        /// again, and removes the VermittlerdatenUebernommen marker. When the base load fails, it
        /// returns false without any of these changes.
        /// </summary>
        public override bool AngebotOeffnen(Stream fs)
        {
            if (base.AngebotOeffnen(fs) == false)
            {
                return false;
            }
            // Ueber Menuepunkt geoeffneter Vermittler wird ueberschrieben.
            Daten.GetVermittler().ForEach(vm => PartnerListe.Remove(vm));
            Daten.Vermittler.Clear();

            Daten.Vermittler.Add(Antrag.ErstelleNeuenVermittlerAlsJuristischePerson());

            // Ansprech- und Kooperationspartner entfernen.
            PartnerListe.RemoveAll(p => p.Partnerbeziehung.Any(pb => pb != null &&
                                                                     ((pb.Art == BT_EnumPartnerbeziehungBasis.Ansprechpartner_15) ||
                                                                     (pb.Art == BT_EnumPartnerbeziehungErweitert.Kooperationspartner_91))));

            SetAbsicherungGewünschtVersichertePerson();

            // Vermittlerdaten des Benutzers ueberschreiben
            VermittlerAusBenutzer = false;
            return true;
        }
        #endregion AntragOeffnenSetter

        #region WorkFlowSetter
        /// <summary>
        /// The campaign screen has a single workflow step. All groups are built on that one page by
        /// GetAngebotErfassungsfelder.
        /// </summary>
        public override List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            List<WorkFlowSchrittDaten> workflow = new List<WorkFlowSchrittDaten>
                                                      {
                                                          new WorkFlowSchrittDaten
                                                              {
                                                                  DisplayName = "Krankenversicherung",
                                                                  EfiName = "AngebotAngebotPlus",
                                                                  IstVoreinstellungsSeite = false,
                                                                  WorkFlowSchritt = Basis.BT_Enumerationen.BT_WorkFlowSchritt.Kranken_00
                                                              }
                                                      };
            return workflow;
        }
        #endregion WorkFlowSetter

        #region Speicherung
        /// <summary>
        /// Writes submitted values back into the model. It expects the first entry to hold a child
        /// ExpanderModulUeberschrift whose children are the groups (GruppeAktion, GruppeTarif,
        /// GruppeAntragAllgemein). Otherwise nothing happens, and the early exits also skip
        /// AktionenVorRechnung and PruefeErfassung, so empty input changes nothing. Groups are
        /// handled in input order. Afterwards, tariffs are cleaned up and the entry is validated.
        /// </summary>
        public override void SetWert(List<BT_ErfassungsfeldInfo> data)
        {
            if (data == null || data.Count == 0)
            {
                return;
            }
            // Same product choice as GetTarifExpander, so values land on the product whose fields
            // were shown.
            BT_KrankenProdukt kp = HoleKrankenProdukt(VN_ID) ?? KrankenProdukte.FirstOrDefault();
            if (kp == null)
            {
                return;
            }
            // Hier wird die wichtigste Efi gesucht
            BT_ErfassungsfeldInfo expanderEfi = data.FirstOrDefault();
            if (expanderEfi == null)
            {
                return;
            }
            BT_ErfassungsfeldInfo efi = expanderEfi.KindInfos.FirstOrDefault(ki => ki.Schluessel == "ExpanderModulUeberschrift");
            if (efi == null)
            {
                return;
            }
            #region Setze Parameter
            // Clears the previous error before the new values are applied.
            m_fehler = null;

            foreach (BT_ErfassungsfeldInfo gruppe in efi.KindInfos)
            {
                switch (gruppe.Schluessel)
                {
                    #region AktionenCheck
                    // A WahlAktion change here resets the campaign flags that the following groups
                    // test, so the order of the groups in the input affects what is stored.
                    case "GruppeAktion":
                        foreach (BT_ErfassungsfeldInfo efiAusSchleife in gruppe.KindInfos)
                        {
                            SetWertDaten(efiAusSchleife, Daten);
                        }
                        break;
                    #endregion AktionenCheck

                    #region Tarif
                    case "GruppeTarif":
                        foreach (BT_ErfassungsfeldInfo efiAusSchleife in gruppe.KindInfos)
                        {
                            switch (efiAusSchleife.Schluessel)
                            {
                                #region FallMoeglichkeitGruppePflegeversicherung
                                case "GruppePflegeversicherung":
                                    // The amounts start from the stored daily allowances, so the
                                    // minimum check below also sees values whose fields are not in
                                    // this submission. A missing tariff counts as 0.
                                    int ptfMonatsbeitrag = kp.HoleTagegeld(BT_Tarif.KV_TARIFE.Pflege_Tagegeld_108_1_PTF_173) ?? 0;
                                    int ptsMonatsBeitrag = kp.HoleTagegeld(BT_Tarif.KV_TARIFE.Pflege_Tagegeld_108_PTS_172) ?? 0;
                                    int ergaenzungPflegeEtwasMehrKasseMonatsBeitrag = kp.HoleTagegeld(BT_Tarif.KV_TARIFE.Ergaenzung_Pflege_Etwas_mehr_Kasse_174) ?? 0;

                                    foreach (BT_ErfassungsfeldInfo efiAusSchleife2 in efiAusSchleife.KindInfos)
                                    {
                                        // Field PTF1 feeds tariff 173, PTF2 feeds tariff 172 and
                                        // PTF3 feeds tariff 174. Each field both updates the
                                        // running amount and sets or removes its tariff.
                                        if (efiAusSchleife2.Schluessel == "AktionenPflegeTagegeldPTFWert1")
                                        {
                                            ptfMonatsbeitrag = efiAusSchleife2.WertZahl() ?? 0;
                                            kp.SetzeOderLoescheTagegeld(efiAusSchleife2.WertZahl(), BT_Tarif.KV_TARIFE.Pflege_Tagegeld_108_1_PTF_173.ToString());
                                        }
                                        if (efiAusSchleife2.Schluessel == "AktionenPflegeTagegeldPTFWert2")
                                        {
                                            ptsMonatsBeitrag = efiAusSchleife2.WertZahl() ?? 0;
                                            kp.SetzeOderLoescheTagegeld(efiAusSchleife2.WertZahl(), BT_Tarif.KV_TARIFE.Pflege_Tagegeld_108_PTS_172.ToString());
                                        }
                                        if (efiAusSchleife2.Schluessel == "AktionenPflegeTagegeldPTFWert3")
                                        {
                                            ergaenzungPflegeEtwasMehrKasseMonatsBeitrag = efiAusSchleife2.WertZahl() ?? 0;
                                            kp.SetzeOderLoescheTagegeld(efiAusSchleife2.WertZahl(), BT_Tarif.KV_TARIFE.Ergaenzung_Pflege_Etwas_mehr_Kasse_174.ToString());
                                        }
                                    }
                                    // Prüfung auf eingetragenen Block der drei Pflege-Tagegelder
                                    if ((ptfMonatsbeitrag + ptsMonatsBeitrag + ergaenzungPflegeEtwasMehrKasseMonatsBeitrag) < BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 &&
                                        (ptfMonatsbeitrag + ptsMonatsBeitrag + ergaenzungPflegeEtwasMehrKasseMonatsBeitrag != 0))
                                    {
                                        // When the three amounts together are above zero but below
                                        // MinAbsicherungPTFStufe3, tariff 174 is raised to close
                                        // the gap. If the minimum were 50 and the amounts 20, 10
                                        // and 5, the sum 35 is too low, so 174 becomes 50 − (20 +
                                        // 10) = 20. An all-zero block is left alone.
                                        SetzeOderLoescheTarifUndTagegeld(kp,
                                            BT_Tarif.KV_TARIFE.Ergaenzung_Pflege_Etwas_mehr_Kasse_174,
                                            BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 -
                                                (ptfMonatsbeitrag + ptsMonatsBeitrag), 1, true);
                                    }
                                    break;
                                #endregion FallMoeglichkeitGruppePflegeversicherung

                                #region FallMoeglichkeitGruppeAngebotAntrag
                                case "GruppeAngebotAntrag":
                                    // The output scope is switched to Individuell before the page
                                    // entries below are applied, so each submitted page choice
                                    // takes effect.
                                    BT_UmfangDerAusgabeReiterAusgabe.SetUmfangDerAusgabeReiterAusgabe(BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel, Daten);

                                    foreach (BT_ErfassungsfeldInfo efiAusSchleife2 in efiAusSchleife.KindInfos)
                                    {
                                        foreach (BT_ErfassungsfeldInfo efiAusSchleife3 in efiAusSchleife2.KindInfos)
                                        {
                                            SetWertFuerSeitenauswahl(efiAusSchleife3);
                                        }
                                    }
                                    break;
                                #endregion FallMoeglichkeitGruppeAngebotAntrag
                            }

                            // Every child of the tariff group also goes to the product setter,
                            // including the two groups handled in the switch above.
                            SetWertProdukt(efiAusSchleife, kp);

                            #region Zentator
                            // The age surcharge belongs to tariff SG2A and not to the product. For
                            // that reason it is set separately, and only for the two company
                            // health insurance batch campaigns.
                            if (efiAusSchleife.Schluessel == "GruppeZusatzversicherung")
                            {
                                if (IstZentatorBkv || IstZentatorBkvSyvizo)
                                {
                                    // If no Alterszuschlag field is present or the product has no
                                    // SG2A tariff, SetWertTarif receives null and does nothing.
                                    SetWertTarif(efiAusSchleife.KindInfos.FirstOrDefault(k => k.Schluessel == "Alterszuschlag"), kp.HoleTarif(BT_Tarif.KV_TARIFE.SG2A));
                                }
                            }
                            #endregion Zentator
                        }

                        // Builds a policyholder group. It reuses the tariff group's own child
                        // fields (the same objects, not copies), adds the policyholder ID, the
                        // type Bestandsaktion and fixed labels for PTF, PTS, KHT and TA, and
                        // appends the result to the submitted tariff group. The caller's input
                        // tree is therefore changed by this call.
                        BT_ErfassungsfeldInfo gruppeTarifKunde = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeTarifKunde", "Versicherungsnehmer");
                        gruppeTarifKunde.KindInfos.Clear();
                        gruppeTarifKunde.KindInfos.AddRange(gruppe.KindInfos);

                        BT_ErfassungsfeldInfo<string> efiKunde = BT_ErfassungsfeldFabrik.InfoString("GruppeTarifKunde", "Versicherungsnehmer");
                        efiKunde.Wert = VN_ID;
                        gruppeTarifKunde.Add(efiKunde);

                        BT_ErfassungsfeldInfo<string> efiVersicherungsart = BT_ErfassungsfeldFabrik.InfoString("Versicherungsart", "Versicherungsart");
                        efiVersicherungsart.Wert = "Bestandsaktion";
                        gruppeTarifKunde.Add(efiVersicherungsart);

                        BT_ErfassungsfeldInfo<string> efiPtf = BT_ErfassungsfeldFabrik.InfoString("PflegeTagegeldPTF", "PTF");
                        efiPtf.Wert = "PTF";
                        efiPtf.Kennzeichen = BT_Kennzeichen.Enabled;
                        gruppeTarifKunde.Add(efiPtf);

                        BT_ErfassungsfeldInfo<string> efiPts = BT_ErfassungsfeldFabrik.InfoString("PflegeTagegeldPTS", "PTS");
                        efiPts.Wert = "PTS";
                        efiPts.Kennzeichen = BT_Kennzeichen.Enabled;
                        gruppeTarifKunde.Add(efiPts);

                        BT_ErfassungsfeldInfo<string> efiKhtKunde = BT_ErfassungsfeldFabrik.InfoString("KrankenhausTagegeld", "KHT");
                        efiKhtKunde.Wert = "KHT";
                        efiKhtKunde.Kennzeichen = BT_Kennzeichen.Enabled;
                        gruppeTarifKunde.Add(efiKhtKunde);

                        BT_ErfassungsfeldInfo<string> efiTa = BT_ErfassungsfeldFabrik.InfoString("KrankenTagegeld1", "TA");
                        efiTa.Wert = "TA";
                        efiTa.Kennzeichen = BT_Kennzeichen.Enabled;
                        gruppeTarifKunde.Add(efiTa);

                        gruppe.Add(gruppeTarifKunde);
                        break;
                    #endregion Tarif

                    #region Stammdaten
                    case "GruppeAntragAllgemein":
                        // Batch data is taken only for the three batch kinds. The template is
                        // applied first, so the user values below overwrite its defaults.
                        // SetzteTemplate runs only once until ResetTemplate clears its flag.
                        if (IstZentatorBkv || IstTelefonverkauf || IstZentatorBkvSyvizo)
                        {
                            SetzteTemplate();
                            foreach (BT_ErfassungsfeldInfo efiGruppe2 in gruppe.KindInfos)
                            {
                                switch (efiGruppe2.Schluessel)
                                {
                                    case "GruppeBankdaten":
                                        // The whole bank group goes to the general application
                                        // logic. The payment frequency, which
                                        // GetBankdatenErfassungsfelder put into the same group, is
                                        // stored on the product separately.
                                        SetWertAntrag(efiGruppe2);
                                        foreach (BT_ErfassungsfeldInfo efiAusSchleife in efiGruppe2.KindInfos)
                                        {
                                            if (efiAusSchleife.Schluessel == "Zahlweise")
                                            {
                                                SetWertProdukt(efiAusSchleife, kp);
                                            }
                                        }
                                        break;

                                    case "GruppeZadVertragsbezuege":
                                        foreach (BT_ErfassungsfeldInfo efiAusSchleife in efiGruppe2.KindInfos)
                                        {
                                            SetWertDaten(efiAusSchleife, Daten);
                                        }
                                        break;

                                    case "GruppeAnschriftArbeitgeber":
                                        // Both the address fields and the group contract number
                                        // target the employer. GetArbeitgeber creates it on first
                                        // use, which also makes it the policyholder.
                                        SetWertArbeitgeber(efiGruppe2);

                                        foreach (BT_ErfassungsfeldInfo efiAusSchleife in efiGruppe2.KindInfos)
                                        {
                                            if (efiAusSchleife.Schluessel == "Gruppenvertragsnummer")
                                            {
                                                SetWertPartner(efiAusSchleife, GetArbeitgeber());
                                            }
                                        }
                                        break;

                                    case "GruppeErklaerung":
                                        foreach (BT_ErfassungsfeldInfo efiAusSchleife in efiGruppe2.KindInfos)
                                        {
                                            SetWertAntrag(efiAusSchleife, Antrag);
                                        }
                                        break;
                                }
                            }
                        }
                        break;
                    #endregion Stammdaten
                }
            }
            #endregion Setze Parameter
            AktionenVorRechnung();
            PruefeErfassung(true);
        }// set_wert

        /// <summary>
        /// Resolves the employer, creating it when missing, and writes every child field into it as
        /// a person.
        /// </summary>
        private void SetWertArbeitgeber(BT_ErfassungsfeldInfo efi)
        {
            SetWertArbeitgeber(efi, GetArbeitgeber());
        }

        /// <summary>
        /// A null employer leaves all fields unapplied.
        /// </summary>
        private static void SetWertArbeitgeber(BT_ErfassungsfeldInfo efi, BT_JuristischePerson arbeitgeber)
        {
            if (arbeitgeber == null)
            {
                return;
            }
            foreach (BT_ErfassungsfeldInfo efiAusSchleife in efi.KindInfos)
            {
                BT_BasisOF.SetWertPerson(efiAusSchleife, arbeitgeber, null);
            }
        }

        /// <summary>
        /// Liefert den Arbeitgeber der verischerten Person.
        /// </summary>
        private BT_JuristischePerson GetArbeitgeber()
        {
            // Reading has side effects: with no employer yet, SetzeArbeitgeber creates one and
            // rewires the policyholder and postal recipient. Even building the batch fields
            // therefore changes the model.
            return Daten.GetArbeitgeber(VersichertePerson.PartnerID).OfType<BT_JuristischePerson>().FirstOrDefault() ?? SetzeArbeitgeber();
        }

        /// <summary>
        /// Erstellt im Datenmodell einen Arbeitgeber, weist ihn der versicherten Person als Arbeitgeber zu,
        /// macht ihn zum Versicherungsnehmer und setzt die versicherte Person als abweichenden Postempfänger.
        /// </summary>
        /// <returns>Die erstellte BT_JuristischePerson.</returns>
        private BT_JuristischePerson SetzeArbeitgeber()
        {
            // Checks again for an existing employer, so calling this method directly more than
            // once still creates only one.
            string vpID = VersichertePerson.PartnerID;
            BT_JuristischePerson arbeitgeber = Daten.GetArbeitgeber(vpID).OfType<BT_JuristischePerson>().FirstOrDefault();

            if (arbeitgeber != null)
                return arbeitgeber;

            arbeitgeber = Antrag.ErstelleNeueJuristischePerson();
            Antrag.SetArbeitgeber(GetPartner(vpID), arbeitgeber);
            // The company becomes policyholder, and the insured person keeps receiving mail as a
            // separate postal recipient.
            Antrag.Versicherungsnehmer.PartnerID = arbeitgeber.PartnerID;
            Antrag.AbweichenderPostempfaenger = new BT_AbweichenderPostempfaenger { PartnerID = vpID };

            return arbeitgeber;
        }
        #endregion Speicherung

        #region SetEinstellungErfassungsfelderSetter
        /// <summary>
        /// Proceeds only when the settings contain GruppeKundenpotenzial. Without that group, the
        /// base settings are not applied either.
        /// </summary>
        public override void SetEinstellungErfassungsfelder(List<BT_ErfassungsfeldInfo> _liste)
        {
            BT_ErfassungsfeldInfo gruppeKundenpotenzial = _liste.FirstOrDefault(_efi => _efi.Schluessel == "GruppeKundenpotenzial");
            if (gruppeKundenpotenzial == null) return;

            foreach (BT_ErfassungsfeldInfo efiAusSchleife in gruppeKundenpotenzial.KindInfos)
            {
                switch (efiAusSchleife.Schluessel)
                {
                    case "BestandDatenquelle":
                        efiAusSchleife.WertText();
                        break;
                    case "BestandSpeicherort":
                        efiAusSchleife.WertText();
                        break;
                }
            }
            base.SetEinstellungErfassungsfelder(_liste);
        }
        #endregion SetEinstellungErfassungsfelderSetter

        #region Setter

        #region PartnerSetter
        /// <summary>
        /// Object-typed setter delegate: non-partner targets are ignored.
        /// </summary>
        public void SetWertPartnerObj(BT_ErfassungsfeldInfo efi, object part)
        {
            BT_Partner partner = part as BT_Partner;
            if (partner == null)
            {
                return;
            }
            SetWertPartner(efi, partner);
        }

        /// <summary>
        /// Only Gruppenvertragsnummer is stored. When WertZahl yields null, neither the partner nor
        /// the EvridexBKV marker is touched. The number is stored as plain text, so 7 is saved as
        /// 7, while the field displays 007 through its format.
        /// </summary>
        protected void SetWertPartner(BT_ErfassungsfeldInfo efi, BT_Partner partner)
        {
            if (partner == null)
            {
                return;
            }

            string schl = efi.Schluessel;
            if (schl == "Gruppenvertragsnummer")
            {
                int? gruppenvertragsnummer = efi.WertZahl();
                if (gruppenvertragsnummer != null)
                {
                    if (partner.Gruppenvertragspartner == null)
                    {
                        partner.Gruppenvertragspartner = new BT_Gruppenvertragspartner();
                    }
                    partner.Gruppenvertragspartner.Gruppenvertragsnummer = gruppenvertragsnummer.ToString();
                    // Group contract numbers 677 to 681 set the "EvridexBKV" marker, and every
                    // other number removes it. The marker is written to the TAA technical data,
                    // not to the partner.
                    if (gruppenvertragsnummer > 676 && gruppenvertragsnummer < 682)
                    {
                        TAA.GetTechnischeDaten().SetzeWertZuSchluessel("EvridexBKV", "");
                    }
                    else
                    {
                        TAA.GetTechnischeDaten().LoescheEintrag("EvridexBKV");
                    }
                }
            }
        }
        #endregion PartnerSetter

        #region AntragSetter
        private void SetWertAntragObj(BT_ErfassungsfeldInfo efi, object antr)
        {
            BT_Antrag antrag = antr as BT_Antrag;
            if (antrag == null)
            {
                return;
            }
            SetWertAntrag(efi, antrag);
        }
        /// <summary>
        /// Unknown keys are ignored. MeldelisteFuerMonat writes the creation date, mirroring
        /// GetWertAntrag.
        /// </summary>
        protected void SetWertAntrag(BT_ErfassungsfeldInfo efi, BT_Antrag antrag)
        {
            if (antrag == null)
            {
                return;
            }
            switch (efi.Schluessel)
            {
                case "Ort":
                    antrag.Antragsort = efi.WertText();
                    break;

                case "Datum":
                    antrag.Antragsdatum_DateTime = efi.WertDatum();
                    break;

                case "MeldelisteFuerMonat":
                    antrag.Erstelldatum_DateTime = efi.WertDatum();
                    break;
            }
        }

        /// <summary>
        /// Wraps the single field in a new GruppeAntragAllgemein parent and hands it to a fresh
        /// BT_BLAntragOF that works on the same Daten and user.
        /// </summary>
        private void SetWertAntrag(BT_ErfassungsfeldInfo efi)
        {
            BT_BLAntragOF blAntrag = new BT_BLAntragOF { Daten = Daten, AktuellerBenutzer = AktuellerBenutzer };
            BT_ErfassungsfeldInfo efiAllgAntrag = new BT_ErfassungsfeldInfo("GruppeAntragAllgemein");
            efi.AddTo(efiAllgAntrag);

            blAntrag.SetWertAllgAntragsdaten(efiAllgAntrag);
        }

        #endregion AntragSetter

        #region DatenSetter
        protected void SetWertDatenObj(BT_ErfassungsfeldInfo efi)
        {
            SetWertDaten(efi, Daten);
        }

        /// <summary>
        /// Applies campaign-level choices and the ZAD role assignments. Each Zad* key maps Firma to
        /// the employer, creating it if missing, and any other value to the insured person.
        /// </summary>
        protected void SetWertDaten(BT_ErfassungsfeldInfo efi, BT_Geschaeftsvorgang gevo)
        {
            if (gevo == null)
            {
                return;
            }

            switch (efi.Schluessel)
            {
                case "WahlAktion":
                    // Aktion und Schrittweite
                    KrankenBasis.BT_KrankenBasis.Aktion? schrittweite = null;
                    KrankenBasis.BT_KrankenBasis.Aktion? aktion = null;

                    // aktion is the kind set before this change. At most one flag is true, so the
                    // order of these checks does not matter.
                    if (IstDezentraleAktion) aktion = KrankenBasis.BT_KrankenBasis.Aktion.Dezentrale;
                    else if (IstZentraleAktion) aktion = KrankenBasis.BT_KrankenBasis.Aktion.Zentrale;
                    else if (IstZentatorBkv) aktion = KrankenBasis.BT_KrankenBasis.Aktion.ZentatorBkv;
                    else if (IstTelefonverkauf) aktion = KrankenBasis.BT_KrankenBasis.Aktion.Telefonverkauf;
                    else if (IstZentatorBkvSyvizo) aktion = KrankenBasis.BT_KrankenBasis.Aktion.ZentatorBkvSyvizo;

                    KrankenBasis.BT_KrankenBasis.Aktion geparst;
                    // If the text parses to the current kind, nothing is reset. An unparsable
                    // value leaves schrittweite null, which clears all five flags below.
                    if (Enum.TryParse(efi.WertText(), out geparst))
                    {
                        schrittweite = geparst;
                        // Aktion des Benutzers ändert sich nicht
                        if (aktion == geparst)
                            break;
                    }

                    // Switching to any kind except Zentrale removes the central campaign data.
                    // BU-Comfort tariffs are cleared, all BT_BestandsaktionDaten are dropped, and
                    // when two or more persons exist, every person except the policyholder is
                    // removed and the policyholder becomes the insured person again.
                    if (schrittweite == KrankenBasis.BT_KrankenBasis.Aktion.Dezentrale || schrittweite == KrankenBasis.BT_KrankenBasis.Aktion.ZentatorBkv ||
                        schrittweite == KrankenBasis.BT_KrankenBasis.Aktion.Telefonverkauf || schrittweite == KrankenBasis.BT_KrankenBasis.Aktion.ZentatorBkvSyvizo)
                    {
                        if (gevo.HatBestandsaktionFachlicheNummer(BT_AktionInfo.BuComfort.Fachlichenummer))
                        {
                            WarSchonAufProdukt = false;
                            KrankenProduktVersichertePerson.Elementarprodukt.Clear();
                        }

                        // Alle BestandsAktionDaten herausfiltern, um Probleme mit Daten aus anderen BA zu vermeiden.
                        gevo.ZusaetzlicheGeschaeftsvorgangDaten.RemoveAll(typ => typ is BT_BestandsaktionDaten);

                        if (PartnerListe.OfType<BT_Person>().Count() >= 2)
                        {
                            // Partner der gelöschten Daten müssen jetzt auch entfernt werden
                            PartnerListe.RemoveAll(partner => partner is BT_Person && partner.PartnerID != VN_ID);
                            // Ziel-VP = VN
                            VersichertePerson.PartnerID = VN_ID;
                        }
                    }

                    SetAbsicherungGewünschtVersichertePerson();
                    // Each flag compares with the same value, so at most one ends up true. The
                    // file name and input data are dropped because they belong to the previous
                    // kind.
                    IstZentraleAktion = schrittweite == KrankenBasis.BT_KrankenBasis.Aktion.Zentrale;
                    IstDezentraleAktion = schrittweite == KrankenBasis.BT_KrankenBasis.Aktion.Dezentrale;
                    IstZentatorBkv = schrittweite == KrankenBasis.BT_KrankenBasis.Aktion.ZentatorBkv;
                    IstTelefonverkauf = schrittweite == KrankenBasis.BT_KrankenBasis.Aktion.Telefonverkauf;
                    IstZentatorBkvSyvizo = schrittweite == KrankenBasis.BT_KrankenBasis.Aktion.ZentatorBkvSyvizo;

                    Dateiname = null;
                    Eingabe = null;
                    break;

                case "Aktionsbezeichnung":
                    // The designation is stored first, and the BU-Comfort checks below run on the
                    // updated data.
                    BT_AktionInfo.FuelleBipro(Daten, efi.WertText());

                    if (gevo.HatBestandsaktionFachlicheNummer(BT_AktionInfo.BuComfort.Fachlichenummer) == false)
                    {
                        // For designations other than BU-Comfort, a second person is created once,
                        // linked as a child of the policyholder, and made the insured person. If
                        // two or more persons are already present, nothing is added.
                        if (PartnerListe.OfType<BT_Person>().Count() < 2)
                        {
                            BT_Person vp = new BT_Person { Geburtsdatum_DateTime = new DateTime(2006, 1, 1), PartnerID = Guid.NewGuid().ToString() };
                            vp.Partnerbeziehung.Add(new BT_Partnerbeziehung { Art = BT_EnumPartnerbeziehungBasis.Kind_03, PartnerID = VN_ID });
                            PartnerListe.Add(vp);
                            VersichertePerson.PartnerID = vp.PartnerID;
                        }
                    }
                    else
                    {
                        // For BU-Comfort, the policyholder is again the only person and the
                        // insured person.
                        if (PartnerListe.OfType<BT_Person>().Count() >= 2)
                        {
                            // Partner der gelöschten Daten müssen jetzt auch entfernt werden
                            PartnerListe.RemoveAll(partner => partner is BT_Person && partner.PartnerID != VN_ID);
                            // Ziel-VP = VN
                            VersichertePerson.PartnerID = VN_ID;
                        }
                        if (gevo.HatBestandsaktionFachlicheNummer(BT_AktionInfo.BuComfort.Fachlichenummer))
                        {
                            // BU-Comfort fixes the output: earlier document requests are dropped,
                            // the scope becomes Individuell, and the application, advisory form
                            // and product information sheet are selected.
                            if (TAA.Dokumentanforderung.Count > 0)
                                TAA.Dokumentanforderung.Clear();

                            TAA.Dokumentenauswahl = BT_Enumerationen.BT_UmfangAusgabe.Individuell.ToString();
                            SetSeitenAuswahlEintrag("Antrag", true, false);
                            SetSeitenAuswahlEintrag("Beratungsbogen", true, false);
                            SetSeitenAuswahlEintrag("Produktinformationsblatt", true, false);
                        }
                    }
                    // Any designation change discards the tariffs of the insured person's product,
                    // so tariffs chosen for the previous campaign don't carry over.
                    SetAbsicherungGewünschtVersichertePerson();
                    WarSchonAufProdukt = false;
                    KrankenProduktVersichertePerson.Elementarprodukt.Clear();
                    break;

                #region ZAD
                case "ZadVersicherungsnehmer":
                    string partnerid = efi.WertText() != "Firma" ? VersichertePerson.PartnerID : GetArbeitgeber().PartnerID;

                    // p keeps the policyholder ID from before the change. If the ID changed and no
                    // separate postal recipient exists, the previous policyholder becomes one. If
                    // the recipient now equals the policyholder, it is removed. For example,
                    // switching from the insured person to the employer makes the insured person
                    // the postal recipient, and switching back clears it again.
                    string p = VN_ID;
                    if (Antrag.Versicherungsnehmer != null)
                        Antrag.Versicherungsnehmer.PartnerID = partnerid;

                    if (VN_ID != p && Antrag.AbweichenderPostempfaenger == null)
                        Antrag.AbweichenderPostempfaenger = new BT_AbweichenderPostempfaenger { PartnerID = p };
                    else if (Antrag.AbweichenderPostempfaenger != null && Antrag.AbweichenderPostempfaenger.PartnerID == VN_ID)
                        Antrag.AbweichenderPostempfaenger = null;

                    BT_Bezugsrecht bezugsrecht = (Verkaufsprodukt.GetBezugsrecht(BT_ST_Leistungsfall.Tod_00));

                    if (bezugsrecht != null && bezugsrecht.Bezugsberechtigter != null)
                    {
                        // Keeps the death benefit index in step with the new policyholder: VP_00
                        // when the beneficiary is the policyholder, BG_01 otherwise.
                        bezugsrecht.IndexBerechtigter = bezugsrecht.Bezugsberechtigter.PartnerID == VN_ID ? BT_ST_Bezugsrecht.VP_00 : BT_ST_Bezugsrecht.BG_01;
                    }
                    break;

                case "ZadBeitragszahler":
                    // The account is read from the current payer, removed there and attached to
                    // the new payer. Switching between company and employee therefore moves the
                    // bank details instead of copying them.
                    BT_Partner bz = Antrag.GetBeitragszahler();
                    BT_Bankverbindung bv = bz.GetBankverbindung(BT_ST_TypDerBankverbindung.Konto_00);
                    bz.Bankverbindung.Clear();

                    if (Antrag.Beitragszahler == null)
                        Antrag.Beitragszahler = new BT_Beitragszahler();

                    Antrag.Beitragszahler.PartnerID = efi.WertText() != "Firma" ? VersichertePerson.PartnerID : GetArbeitgeber().PartnerID;

                    Antrag.GetBeitragszahler().SetBankverbindung(bv);
                    break;

                case "ZadBeitragsrueckerstattung":
                    if (Antrag.EmpfaengerBeitragsrueckerstattung == null)
                        Antrag.EmpfaengerBeitragsrueckerstattung = new BT_EmpfaengerBeitragsrueckerstattung();

                    Antrag.EmpfaengerBeitragsrueckerstattung.PartnerID = efi.WertText() != "Firma" ? VersichertePerson.PartnerID : GetArbeitgeber().PartnerID;
                    break;

                case "ZadKorrespondenzpartner":
                    string adr = efi.WertText() != "Firma" ? VersichertePerson.PartnerID : GetArbeitgeber().PartnerID;
                    // Mail goes to the policyholder unless another partner is chosen; in that case
                    // a separate postal recipient is created for that partner.
                    Antrag.AbweichenderPostempfaenger = VN_ID != adr ? new BT_AbweichenderPostempfaenger { PartnerID = adr } : null;
                    break;

                case "ZadLeistungsempfaenger":
                    // Creates the death benefit right and its beneficiary on demand, then sets
                    // beneficiary and index the same way as in the policyholder case.
                    BT_Bezugsrecht bezugsrechtLe = Verkaufsprodukt.GetBezugsrecht(BT_ST_Leistungsfall.Tod_00);

                    if (bezugsrechtLe == null)
                    {
                        bezugsrechtLe = new BT_Bezugsrecht { Leistungsfall = BT_ST_Leistungsfall.Tod_00 };
                        Verkaufsprodukt.Bezugsrecht.Add(bezugsrechtLe);
                    }

                    if (bezugsrechtLe.Bezugsberechtigter == null)
                    {
                        bezugsrechtLe.Bezugsberechtigter = new BT_Bezugsberechtigter();
                    }

                    string pid = efi.WertText() != "Firma" ? VersichertePerson.PartnerID : GetArbeitgeber().PartnerID;
                    bezugsrechtLe.Bezugsberechtigter.PartnerID = pid;
                    bezugsrechtLe.IndexBerechtigter = VN_ID == pid ? BT_ST_Bezugsrecht.VP_00 : BT_ST_Bezugsrecht.BG_01;
                    break;
                #endregion ZAD
            }
        }
        #endregion DatenSetter

        #region TarifSetter

        protected void SetWertTarifObj(BT_ErfassungsfeldInfo efi, object tar)
        {
            BT_Tarif tarif = tar as BT_Tarif;
            if (tarif == null)
            {
                return;
            }
            SetWertTarif(efi, tarif);
        }

        /// <summary>
        /// Stores the age surcharge chosen for tariff SG2A. Any other key, or a null tariff or
        /// field, is ignored.
        /// </summary>
        protected void SetWertTarif(BT_ErfassungsfeldInfo efi, BT_Tarif tarif)
        {
            if (tarif == null || efi == null)
            {
                return;
            }
            string schl = efi.Schluessel;
            if (schl == "Alterszuschlag")
            {
                BT_AlterszuschlagInfo.Setter(tarif, efi.WertText());
            }
        }

        /// <summary>
        /// Setzt das im Datenobjekt des Antrags gespeicherte Krankentagegeld.
        /// Muss durch '_intervall' teilbar sein.
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_tarif"></param>
        /// <param name="_tagegeld"></param>
        /// <param name="_intervall"></param>
        protected void SetzeTagegeld(BT_KrankenProdukt _prod, BT_Tarif.KV_TARIFE _tarif, int? _tagegeld, int _intervall = 5)
        {
            // A missing amount counts as 0. Amounts not divisible by _intervall fail; for example,
            // 22 with the default 5 leaves remainder 2. For the four TA-type tariffs, amounts
            // above 25 fail, and so do amounts above 0 but below MinTagessatzTA. Only an amount
            // above 0 adds a new tariff. Zero adds nothing and removes nothing.
            int angefragterTagessatz = _tagegeld ?? 0;
            if ((angefragterTagessatz % _intervall) != 0)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Leer_0, "Krankentagegeld nur in 5-EUR-Schritten zulässig."));
            }

            if ((new List<BT_Tarif.KV_TARIFE>
                     {
                         BT_Tarif.KV_TARIFE.Ergaenzungsversicherung_Absicherungswunsch_53,
                         BT_Tarif.KV_TARIFE.Krankentagegeld_59,
                         BT_Tarif.KV_TARIFE.Krankentagegeld_1_TA,
                         BT_Tarif.KV_TARIFE.Krankentagegeld_1_TAU
                     }.Contains(_tarif))
                && angefragterTagessatz > 25)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Leer_0, "Höchsttagessatz fuer TA beträgt 25 EUR."));
            }
            if ((new List<BT_Tarif.KV_TARIFE>
                     {
                         BT_Tarif.KV_TARIFE.Ergaenzungsversicherung_Absicherungswunsch_53,
                         BT_Tarif.KV_TARIFE.Krankentagegeld_59,
                         BT_Tarif.KV_TARIFE.Krankentagegeld_1_TA,
                         BT_Tarif.KV_TARIFE.Krankentagegeld_1_TAU
                     }.Contains(_tarif))
                && angefragterTagessatz > 0 && angefragterTagessatz < BT_KrankenBegrenzungen.MinTagessatzTA)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Leer_0, "Mindesttagessatz fuer TA beträgt " + BT_KrankenBegrenzungen.MinTagessatzTA + " EUR."));
            }

            if (angefragterTagessatz > 0)
            {
                _prod.Elementarprodukt.Add(BT_Kranken.Neuer_Tarif(_tarif.ToString(), _tagegeld ?? 0));
            }
        }
        #endregion TarifSetter

        #region SonstigeAktionen
        /// <summary>
        /// Produces the print output for a loaded customer file. It checks that a tariff is chosen,
        /// picks the processor for the current campaign kind, runs it on the raw input and copies
        /// the resulting ZIP to _zielZIP. Errors are returned as entries instead of being thrown,
        /// so an empty result means success.
        /// </summary>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string _zielZIP, byte[] _bestandsDaten, BestandsAktionAnfrage.Aktionstyp? _typ = null)
        {
            List<BT_ErfassungsfeldInfo> result = new List<BT_ErfassungsfeldInfo>();
            try
            {
                BT_Verkaufsprodukt vp = Verkaufsproduktlist.FirstOrDefault();
                // Tarife auswaehlen 
                if (vp != null)
                {
                    BT_KrankenProdukt kr = HoleKrankenProdukt(VN_ID) ?? vp.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();
                    // Fails only when a health product exists and none of its tariffs has an ID
                    // other than Leer. A missing product or sales product is not checked here.
                    if (kr != null && kr.Elementarprodukt.OfType<BT_Tarif>().Any(tar => tar.TarifID != null && tar.TarifID != BT_Tarif.KV_TARIFE.Leer.ToString()) == false)
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Leer_0, "Kein Tarif gewählt."));
                    }
                }

                IBestandsAktionKranken bestandsaktion;
                // Dezentrale and the state with no kind selected both fall through to the plain
                // health data processor.
                if (IstZentraleAktion)
                {
                    bestandsaktion = new BestandsAktionKrankenMitLvDaten(Antrag, AktuellerBenutzer);
                }
                else if (IstZentatorBkv)
                {
                    bestandsaktion = new BestandsAktionKrankenMitBKvDaten(Antrag, AktuellerBenutzer);
                }
                else if (IstTelefonverkauf)
                {
                    bestandsaktion = new BestandsAktionKrankenTelefonverkaufDaten(Antrag, AktuellerBenutzer);
                }
                else if (IstZentatorBkvSyvizo)
                {
                    bestandsaktion = new BestandsAktionKrankenMitBKvSyvizoDaten(Antrag, AktuellerBenutzer);
                }
                else
                {
                    bestandsaktion = new BestandsAktionKrankenMitKvDaten(Antrag, AktuellerBenutzer);
                }

                BestandsAktionAnfrage anfrage = new BestandsAktionAnfrage { CsvInput = _bestandsDaten };
                // Without _typ, the request keeps the default Aktionen of BestandsAktionAnfrage.
                if (_typ.HasValue)
                {
                    anfrage.Aktionen = _typ.Value;
                }
                BestandsAktionAntwort antwort = bestandsaktion.Start(anfrage);

                try
                {
                    // File.Copy without overwrite throws when _zielZIP already exists, which ends
                    // in the general catch as a severe error. The temporary ZIP is deleted in
                    // either case.
                    File.Copy(antwort.ZipDateiPfad, _zielZIP);
                }
                finally
                {
                    File.Delete(antwort.ZipDateiPfad);
                }
            }
            catch (BT_Exception e)
            {
                // Domain errors keep their message. Any other exception is reported only with a
                // fixed generic text.
                result.Add(BT_ErfassungsfeldFabrik.InfoFehler(e.Message));
            }
            catch (Exception)
            {
                result.Add(BT_ErfassungsfeldFabrik.InfoFehler("Schwerwiegender Fehler."));
            }
            return result;
        }

        /// <summary>
        /// Writes a sample CSV whose layout follows the data type of the current campaign kind.
        /// Dezentrale and no selection use the plain health data type. Any failure, including the
        /// file write, is returned as an error entry.
        /// </summary>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeMusterdatei(string zielCsv)
        {
            List<BT_ErfassungsfeldInfo> result = new List<BT_ErfassungsfeldInfo>();
            try
            {
                byte[] array;
                if (IstZentraleAktion)
                {
                    array = BestandsAktionKranken<DatenBestandsAktionLeben>.ErzeugeCsvMusterdatei();
                }
                else if (IstZentatorBkv)
                {
                    array = BestandsAktionKranken<DatenBetrieblicheKranken>.ErzeugeCsvMusterdatei();
                }
                else if (IstTelefonverkauf)
                {
                    array = BestandsAktionKranken<DatenTelefonverkaufKranken>.ErzeugeCsvMusterdatei();
                }
                else if (IstZentatorBkvSyvizo)
                {
                    array = BestandsAktionKranken<DatenBetrieblicheKrankenSyvizo>.ErzeugeCsvMusterdatei();
                }
                else
                {
                    array = BestandsAktionKranken<DatenBestandsAktionKranken>.ErzeugeCsvMusterdatei();
                }
                ByteArrayToFile(zielCsv, array);
            }
            catch (Exception e)
            {
                result.Add(BT_ErfassungsfeldFabrik.InfoFehler(e.Message));
            }

            return result;
        }

        /// <summary>
        /// FileMode.Create truncates an existing file, so an earlier sample at the same path is
        /// overwritten.
        /// </summary>
        private static void ByteArrayToFile(string dateiname, byte[] byteArray)
        {
            using (FileStream fs = new FileStream(dateiname, FileMode.Create, FileAccess.Write))
            {
                fs.Write(byteArray, 0, byteArray.Length);
            }
        }
        #endregion SonstigeAktionen

        #region AktionenVorRechnungSetter
        /// <summary>
        /// Übernimmt die Berechnungsgrundlage des ersten Tarifs und entfernt Tarife ohne TarifID.
        /// </summary>
        public override void AktionenVorRechnung(bool _zuschlaegeImmerUebernehmen = false, bool _aufrufAusBerechnung = false)
        {
            // For each product, the first tariff's calculation basis is copied to the product.
            // Tariffs without a TarifID are removed only when at least one tariff has an ID, so a
            // product holding only ID-less tariffs keeps them. The base logic then runs on the
            // cleaned products.
            foreach (BT_KrankenProdukt kprd in KrankenProdukte)
            {
                BT_Tarif tar = kprd.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault();
                if (tar != null)
                {
                    //Berechnungsgrundlage muss immer mit Tarif zusammen gespeichert werden.
                    if (tar.Berechnungsgrundlage != null)
                        kprd.SetzeBerechnungsgrundlage(tar.Berechnungsgrundlage);
                    if (kprd.Elementarprodukt.OfType<BT_Tarif>().Any(ep => ep.TarifID != null))
                    {
                        kprd.Elementarprodukt.RemoveAll(ep => (ep is BT_Tarif) && ((BT_Tarif)ep).TarifID == null);
                    }
                }
            }
            base.AktionenVorRechnung(_zuschlaegeImmerUebernehmen, _aufrufAusBerechnung);
        }
        #endregion AktionenVorRechnungSetter
        #endregion Setter


        #region Getter
        /// <summary>
        /// Applies the batch defaults for the ZentaTor and telephone sales campaigns.
        /// SetzeArbeitgeber also makes the employer the policyholder.
        /// </summary>
        private void SetzteTemplate()
        {
            // The flag is set only after all three steps ran, so the defaults are applied once per
            // template cycle.
            if (IstStapelZentaTorTemplateGesetzt == false)
            {
                SetzeAllgemeineDaten();
                SetzeBerufVersichertePerson();
                SetzeArbeitgeber();
                IstStapelZentaTorTemplateGesetzt = true;
            }
        }

        private void SetzeAllgemeineDaten()
        {
            // Batch defaults: confidentiality release granted, data protection and death
            // declaration set to Widerspruch, no advisory form, standard closing model, and the
            // start date cleared for all health products. The document selection is reset to
            // Individuell, with only the first-time PDF application page requested.
            Antrag.EntbindungSchweigepflicht = true;
            Antrag.EinwilligungDatenschutz = BT_ST_Widerspruchsmoeglichkeit.Widerspruch;
            Antrag.ErklaerungTodesfall = BT_ST_Widerspruchsmoeglichkeit.Widerspruch;
            Antrag.BeratungsbogenJN = false;
            Antrag.Abschlussmodell = BT_ST_Abschlussmodell.Regelmodell_0;
            SetVersicherungsbeginnAlleKrankenProdukte(null);
            if (Antrag.Dokumentanforderung.Count > 0)
                Antrag.Dokumentanforderung.Clear();
            Antrag.Dokumentenauswahl = BT_Enumerationen.BT_UmfangAusgabe.Individuell.ToString();
            SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.PDFAntraegeErstmals_PAS, true, KrankenProduktVersichertePerson);
        }

        private void SetzeBerufVersichertePerson()
        {
            BT_Person vp = VersichertePersonAlsPerson;
            // Fixed profession key. If the catalogue doesn't know it, the profession Unbekannt is
            // looked up by name instead. If both lookups fail, the person's profession stays as it
            // was.
            string berufschluessel = "9991001";
            string beruf = BT_Berufkriterien.GetBerufZuSchluessel(berufschluessel);
            if (!string.IsNullOrWhiteSpace(beruf))
            {
                vp.SetKVBerufsschluessel(berufschluessel);
                vp.SetKVBeruf(beruf);
            }
            else
            {
                beruf = "Unbekannt";
                berufschluessel = BT_Berufkriterien.GetBerufsschluessel(beruf);
                if (!string.IsNullOrWhiteSpace(berufschluessel))
                {
                    vp.SetKVBerufsschluessel(berufschluessel);
                    vp.SetKVBeruf(beruf);
                }
            }
            // The job position is set only when profession data already exists; no
            // Berufstaetigkeit object is created here.
            if (vp.Berufstaetigkeit != null)
            {
                vp.Berufstaetigkeit.StellungImBeruf = BT_EnumStellungImBerufBasis.Angestellter_01;
            }
        }

        /// <summary>
        /// Marks health cover as wanted for the insured person and as not wanted for every other
        /// person, so the flag follows VersichertePerson.PartnerID after each person change.
        /// </summary>
        private void SetAbsicherungGewünschtVersichertePerson()
        {
            string vpID = VersichertePerson.PartnerID;
            BT_Partner partner = HolePartner(vpID);
            if (partner != null)
            {
                partner.SetAbsicherungGewuenscht(BT_ST_Versorgungsart.Kranken_03, true);
            }
            PersonenListe.Where(p => p.PartnerID != vpID).ToList().ForEach(p => p.SetAbsicherungGewuenscht(BT_ST_Versorgungsart.Kranken_03, false));
        }

        #region AngebotErfassungsfelderGetter

        /// <summary>
        /// First undoes the batch defaults if no batch campaign is active any more, so that values
        /// from an earlier ZentaTor selection are not shown for other campaigns.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool pruefen)
        {
            // Builds the whole page: a hidden header, then the start group holding the campaign
            // group, the tariff group, the batch group for the two company batch kinds, and either
            // action buttons or the hidden control flags, depending on IstBestandsaktionOfNeu.
            ResetTemplate();
            List<BT_ErfassungsfeldInfo> result = new List<BT_ErfassungsfeldInfo>();

            BT_ErfassungsfeldInfo ueberschriftGruppe = BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("Ueberschr", "Krankenversicherung");
            ueberschriftGruppe.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            ueberschriftGruppe.AddKennzeichen(BT_Kennzeichen.Button);
            ueberschriftGruppe.AddKennzeichen(BT_Kennzeichen.SpeichernAlsDialog);
            ueberschriftGruppe.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);

            result.Add(ueberschriftGruppe);

            BT_ErfassungsfeldInfo efi = BT_BasisOF.GetStartModulGruppe();
            result.Add(efi);
            efi.Add(GetAktionExpander());

            // Wenn Bestandsaktion noch nicht gewählt wurde, dann fertig.
            if (IstBestandsaktionOfNeu && !IstAktionAusgewählt)
            {
                // On this early return WarSchonAufProdukt keeps its previous value, because no
                // product groups were built.
                return result;
            }

            efi.Add(GetTarifExpander());

            if (IstZentatorBkv || IstZentatorBkvSyvizo)
            {
                efi.Add(GetStapelExpander());
            }

            if (IstBestandsaktionOfNeu)
            {
                GetAngebotButtons().ForEach(efi.Add);
            }

            if (IstBestandsaktionOfNeu == false)
                efi.Add(GetSteuerungButtonsExpander());

            // Set only once the product groups exist. SetWertDaten sets it back to false when a
            // designation change clears the tariffs.
            WarSchonAufProdukt = true;
            return result;
        }

        /// <summary>
        /// Setzt die vom Stapel-Template vorbelegten Daten zurück, wenn keine Stapel-Aktion gewählt ist.
        /// </summary>
        private void ResetTemplate()
        {
            // Template data is recognised by an existing employer. Nothing is undone while a batch
            // kind is active or when there is no employer.
            if (IstZentatorBkv || IstTelefonverkauf || IstZentatorBkvSyvizo || Arbeitgeber == null)
            {
                return;
            }
            // Reverses the template: the declarations are cleared, the profession data removed and
            // the policyholder returned to the insured person.
            Antrag.EntbindungSchweigepflicht = null;
            Antrag.EinwilligungDatenschutz = null;
            Antrag.ErklaerungTodesfall = null;
            Antrag.BeratungsbogenJN = null;
            Antrag.Abschlussmodell = null;
            VersichertePersonAlsPerson.Berufstaetigkeit = null;
            Antrag.Versicherungsnehmer.PartnerID = VersichertePerson.PartnerID;
            // The lookup uses the policyholder ID that was just reset to the insured person, so
            // the insured person's employers are removed from the partner list.
            foreach (BT_Partner partner in Antrag.GetArbeitgeber(Antrag.Versicherungsnehmer.PartnerID))
            {
                PartnerListe.Remove(partner);
            }
            SetAbsicherungGewünschtVersichertePerson();
            if (Antrag.Beitragszahler != null)
            {
                // The payer's bank details are cleared before the payer link is removed, so no
                // account stays on a partner that is no longer the payer.
                BT_Partner partner = GetPartner(Antrag.Beitragszahler.PartnerID);
                if (partner != null)
                    partner.Bankverbindung.Clear();
            }
            Antrag.Beitragszahler = null;
            Antrag.AbweichenderPostempfaenger = null;
            Antrag.Antragsort = null;
            Antrag.Antragsdatum_DateTime = null;
            Antrag.Erstelldatum_DateTime = null;
            // The ZAD roles, the declarations group values and the death benefit rights are
            // cleared. Payment returns to monthly, the start date to none and the SG2A age
            // surcharge to none.
            Antrag.EmpfaengerBeitragsrueckerstattung = null;
            Verkaufsprodukt.Bezugsrecht.Clear();
            // Reset Dynamisch zu erzeugender Produkbausteine
            KrankenProdukte.ToList().ForEach(kp => kp.SetGewuenschteZahlungsweise(BT_ST_Zahlungsweise.Monatlich_8));
            SetVersicherungsbeginnAlleKrankenProdukte(null);
            BT_AlterszuschlagInfo.Setter(KrankenProduktVersichertePerson.HoleTarif(BT_Tarif.KV_TARIFE.SG2A), null);
            IstStapelZentaTorTemplateGesetzt = false;
        }

        public BT_ErfassungsfeldInfo GetAktionExpander()
        {
            // Für Aktionen
            BT_ErfassungsfeldInfo erfassungsfeldInfoAktionEx = BT_ErfassungsfeldFabrik.InfoUeberschriftFett("GruppeAktion", "Aktionsauswahl");
            erfassungsfeldInfoAktionEx.RemoveKennzeichen(BT_Kennzeichen.Button);
            // The kind combo box is hidden for users with neither batch permission.
            BT_ErfassungsfeldInfo<string> efiausw = BT_ErfassungsfeldFabrik.InfoComboBoxPflichtUpdate("WahlAktion", "Bestand wählen", GetAuswahllisteWahlAktion());
            // Falsche Berater sehen keine Aktionen.
            if (DarfZentatorBkv == false && DarfTelefonverkauf == false)
            {
                efiausw.Typ = BT_Typ.NichtSichtbar;
            }
            if (IstBestandsaktionOfNeu)
            {
                efiausw.AddKennzeichen(BT_Kennzeichen.SpeichernAlsDialog);
            }
            efiausw.AddTo(erfassungsfeldInfoAktionEx, GetWertDatenObj, null, SetWertDatenObj, true);
            // Only the central campaign has a designation. For every other kind, the central
            // campaign data is removed from Daten while the field tree is built.
            if (IstZentraleAktion)
            {
                BT_ErfassungsfeldInfo<string> zentralAktion = BT_ErfassungsfeldFabrik.InfoComboBoxPflichtUpdate("Aktionsbezeichnung", "Aktionsbezeichnung", BT_AktionInfo.Liste());
                zentralAktion.AddTo(erfassungsfeldInfoAktionEx, GetWertDatenObj, SetWertDatenObj, true);
            }
            else
            {
                Daten.ZusaetzlicheGeschaeftsvorgangDaten.RemoveAll(typ => typ is BT_BestandsaktionDaten);
            }
            if (IstBestandsaktionOfNeu && IstAktionAusgewählt)
            {
                BT_ErfassungsfeldInfo eButtonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
                eButtonZeile.Typ = BT_Typ.Button;
                erfassungsfeldInfoAktionEx.Add(eButtonZeile);
                // The three batch kinds load XLSX files; the central and dezentral kinds load CSV
                // files.
                bool nurEinButton = IstZentatorBkv || IstTelefonverkauf || IstZentatorBkvSyvizo;
                BT_ErfassungsfeldInfo<bool?> btnDateiLaden = BT_ErfassungsfeldFabrik.InfoBool("ButtonDateiLadenSchluessel", nurEinButton ? "Kundenpotenzial laden (XLSX-Datei)" : "Kundenpotential laden (CSV-Datei)");
                btnDateiLaden.DatenPaare = new List<BT_AuswahlEintrag<string>>
                        {
                            new BT_AuswahlEintrag<string>("Filter", nurEinButton ? "Excel-Dateien (*.xlsx)|*.xlsx" : "CSV-Dateien (*.csv)|*.csv"),
                        };
                btnDateiLaden.Typ = BT_Typ.ButtonSpeichern;
                btnDateiLaden.Wert = false;

                eButtonZeile.Add(btnDateiLaden);

                // Only the dezentral kind gets the hidden sample-file button. A loaded file name
                // is then shown as a hint on the kind combo box.
                if (IstDezentraleAktion)
                {
                    BT_ErfassungsfeldInfo eButtonZeile2 = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeileNext", "ButtonZeileNext");
                    eButtonZeile2.Typ = BT_Typ.Button;

                    erfassungsfeldInfoAktionEx.Add(eButtonZeile2);

                    BT_ErfassungsfeldInfo<bool?> btnDateiLaden2 = BT_ErfassungsfeldFabrik.InfoBool("ButtonMusterdateiSchluessel", "Musterdatei");
                    btnDateiLaden2.DatenPaare = new List<BT_AuswahlEintrag<string>>
                        {
                            new BT_AuswahlEintrag<string>("CallPara", "Musterdatei"),
                        };
                    btnDateiLaden2.UpdateNoetig = true;
                    btnDateiLaden2.Typ = BT_Typ.KnopfDateiSpeichern;
                    btnDateiLaden2.Wert = false;
                    btnDateiLaden2.Kennzeichen = BT_Kennzeichen.Unsichtbar;

                    eButtonZeile2.Add(btnDateiLaden2);
                }
                if (!String.IsNullOrWhiteSpace(Dateiname))
                {
                    efiausw.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Leer_0, Dateiname));
                }
            }
            return erfassungsfeldInfoAktionEx;
        }


        /// <summary>
        /// Erzeugt die Gruppe für den Gesamtvertrag mit den Tarifen.
        /// </summary>
        public BT_ErfassungsfeldInfo GetTarifExpander()
        {
            // Same product choice as SetWert, so shown and stored values refer to the same
            // product.
            BT_KrankenProdukt kp = HoleKrankenProdukt(VN_ID) ?? KrankenProdukte.FirstOrDefault();
            BT_ErfassungsfeldInfo gruppeGesamtvertrag = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeTarif", "Gesamtvertrag");
            if (IstTelefonverkauf || IstZentatorBkvSyvizo)
            {
                // The tariff group is flagged Enabled only for telephone sales and the XXL batch
                // kind.
                gruppeGesamtvertrag.AddKennzeichen(BT_Kennzeichen.Enabled);
            }

            #region Versicherungsbeginn
            // Batch kinds get no start-date field, because SetzeAllgemeineDaten clears the start
            // date for them. For the other kinds, the date must lie between today and six months
            // ahead and defaults to the first of the next month.
            if (IstZentatorBkv == false && IstTelefonverkauf == false && IstZentatorBkvSyvizo == false)
            {
                BT_ErfassungsfeldInfo<DateTime?> beginn = BT_KrankenEfiFactory.VersicherungsbeginnEfi;
                beginn.Min = DateTime.Today;
                beginn.Max = DateTime.Today.AddMonths(6);
                beginn.MaxFehlerText = Resources.FehlerVordatierung;
                beginn.MinFehlerText = Resources.FehlerBeginn;
                beginn.AddTo(gruppeGesamtvertrag, kp, GetWertProduktObj, BT_AllgemeineFunktionen.NaechsterMonatsErster(), SetWertProduktObj);
            }
            #endregion Versicherungsbeginn

            #region Rabattstufe
            // Vertragsstatus mit Daten füllen
            IEnumerable<BT_AuswahlEintrag<string>> alVertragsstatus = GetAuswahllisteVertragsstatus();
            // The contract status defaults to the first available entry. For ZentatorBkv that is
            // betriebliche Krankenversicherung, the only entry. An empty list gives no default.
            BT_ErfassungsfeldFabrik.InfoComboBoxUpdate("Rabattstufe", "Vertragsstatus", alVertragsstatus)
                .AddTo(gruppeGesamtvertrag, kp, GetWertProduktObj, alVertragsstatus.Any() ? alVertragsstatus.First().Schluessel : null, SetWertProduktObj);

            Object value = BT_VertragsstatusInfo.Create(kp);
            // The group contract field is offered only for single insurance or when no basis is
            // set, and never for company health insurance.
            if (value == null || (BT_ST_Berechnungsgrundlage)value == BT_ST_Berechnungsgrundlage.Einzel_0)
            {
                if (BetrieblicheKrankenversicherung == false)
                    BT_KrankenEfiFactory.GruppenvertragBeiEfi.AddTo(gruppeGesamtvertrag, kp, GetWertProduktObj, null, SetWertProduktObj);

            }
            #endregion Rabattstufe

            #region Zusatzversicherungsbeitraege
            // "Ergänzung zur gesetzlichen Krankenversicherung"
            BT_ErfassungsfeldInfo gruppeZusatzversicherung = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeZusatzversicherung", "Ergänzung zur gesetzlichen Krankenversicherung");
            gruppeGesamtvertrag.Add(gruppeZusatzversicherung);

            #region StationaerTarifEfi
            BT_ErfassungsfeldInfo<string> efiStationärTarife = GetStationaerTarifEfi(kp);
            efiStationärTarife.AddTo(gruppeZusatzversicherung, kp, GetWertProduktObj, BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Leer), SetWertProduktObj);
            // For the company batch kinds, a change of stationary tariff triggers a refresh. The
            // age surcharge field appears only when SG2A is selected, with Z00 as its default.
            if (IstZentatorBkv || IstZentatorBkvSyvizo)
            {
                efiStationärTarife.UpdateNoetig = true;
                if (kp.HatSG2A())
                    BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("Alterszuschlag", "Alterszuschlag", BT_AlterszuschlagInfo.Liste()).AddTo(gruppeZusatzversicherung, kp.HoleTarif(BT_Tarif.KV_TARIFE.SG2A), GetWertTarifObj, BT_AlterszuschlagInfo.Z00.Grund.ToString(), SetWertTarifObj);
            }
            #endregion StationaerTarifEfi

            #region ZalrorixErgaenzungEfi
            BT_ErfassungsfeldInfo<string> efiErgaenzung = GetZalrorixErgaenzungEfi(kp);
            efiErgaenzung.AddTo(gruppeZusatzversicherung, kp, GetWertProduktObj, BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Leer), SetWertProduktObj);
            #endregion ZalrorixErgaenzungEfi

            #region VorsorgezusatzEfi
            BT_ErfassungsfeldInfo<string> efiVorsorge = GetVorsorgezusatzEfi(kp);
            efiVorsorge.AddTo(gruppeZusatzversicherung, kp, GetWertProduktObj, BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Leer), SetWertProduktObj);
            #endregion VorsorgezusatzEfi

            #region ZahnzusatzEfi
            BT_ErfassungsfeldInfo<string> efiZusatzzahn = GetZahnzusatzEfi(kp);
            efiZusatzzahn.AddTo(gruppeZusatzversicherung, kp, GetWertProduktObj, SetWertProduktObj);
            #endregion ZahnzusatzEfi

            #region ErgaenzungZahntarife
            BT_ErfassungsfeldInfo<string> ErgZahn = GetZahnergaenzungEfi(kp);
            ErgZahn.AddTo(gruppeZusatzversicherung, kp, GetWertProduktObj, SetWertProduktObj);
            #endregion ErgaenzungZahntarife

            #region Krankengeld
            // GetTagegeldEfi and GetKhtEfi return null for kinds without these amounts, and the
            // field is then left out.
            BT_ErfassungsfeldInfo<int?> efiTagegeld = GetTagegeldEfi(kp);
            if (efiTagegeld != null)
            {
                efiTagegeld.AddTo(gruppeZusatzversicherung, kp, GetWertProduktObj, SetWertProduktObj);
            }

            //Krankenhaustagegeld
            BT_ErfassungsfeldInfo<int?> efiKht = GetKhtEfi(kp);
            if (efiKht != null)
            {
                efiKht.AddTo(gruppeZusatzversicherung, kp, GetWertProduktObj, 0, SetWertProduktObj);
            }
            #endregion Krankengeld
            #endregion Zusatzversicherungsbeitraege

            #region Pflegeversicherung
            PflegeTagegeldEfis(gruppeGesamtvertrag, kp);
            #endregion Pflegeversicherung

            // The page selection appears only outside telephone sales, company insurance and
            // BU-Comfort. When no documents are requested yet, the application and the four-page
            // set are preselected. Telephone sales only preselects the application.
            if (IstTelefonverkauf == false && !BetrieblicheKrankenversicherung && !Daten.HatBestandsaktionFachlicheNummer(BT_AktionInfo.BuComfort.Fachlichenummer))
            {
                #region Umfang der Aktion
                BT_ErfassungsfeldInfo erfassungsfeldInfoSeitenauswahl = BT_KrankenEfiFactory.GruppeIndividuelleSeitenauswahl;
                erfassungsfeldInfoSeitenauswahl.AnzeigeText = "Umfang der Aktion";
                erfassungsfeldInfoSeitenauswahl.SetKennzeichenFuerAlle(BT_Kennzeichen.SpeichernAlsDialog);
                gruppeGesamtvertrag.Add(erfassungsfeldInfoSeitenauswahl);

                if (Daten.Dokumentanforderung == null || Daten.Dokumentanforderung.Count == 0)
                {
                    // Antrag ist vorbelegt
                    SetSeitenAuswahlEintrag("Antrag", true, false);
                    SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID._4Seiter_PAS_01_PBB_00_PID_00_ZVUS_00, true, KrankenProduktVersichertePerson);
                }
                AddAngebotMitPcAntragEfis(erfassungsfeldInfoSeitenauswahl, KrankenProdukte);

                AddVerbraucherinformationenEfis(erfassungsfeldInfoSeitenauswahl, KrankenProduktVersichertePerson);

                #endregion Umfang der Aktion
            }
            else if (IstTelefonverkauf == true)
            {
                if (Daten.Dokumentanforderung == null || Daten.Dokumentanforderung.Count == 0)
                {
                    // Antrag ist vorbelegt
                    SetSeitenAuswahlEintrag("Antrag", true, false);
                }
            }
            WarSchonAufProdukt = true;
            return gruppeGesamtvertrag;
        }

        /// <summary>
        /// Stationary tariff combo box, always starting with the empty entry. The components KOMP,
        /// KOMPZ, INFORM or CARE, or a BU-Comfort campaign, leave only that entry plus a hint.
        /// Otherwise private business gets SG1, SG2 and SZU, and company insurance gets SG2 (only
        /// with the age-70 permission), SZU and SG2A.
        /// </summary>
        public BT_ErfassungsfeldInfo<string> GetStationaerTarifEfi(BT_KrankenProdukt produkt)
        {
            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();
            BT_MeldungsFactory meldung = BT_Singleton<BT_MeldungsFactory>.Instance;
            BT_ErfassungsfeldInfo<string> efiStationärTarife = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("ZusatzStationaer", "Stationärtarife", new List<BT_AuswahlEintrag<string>>());
            AddTarifToAuswahlliste(efiStationärTarife, BT_Tarif.KV_TARIFE.Leer);
            #region Pflichtfeld 
            if (produkt != null)
            {
                if (produkt.HatKOMP() || produkt.HatKOMPZ() || produkt.HatInform() || produkt.HatCare())
                {
                    meldungen.Add(meldung.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.AendereProduktElement_4, "Die Auswahl eines Stationärtarifs ist für den gewählten Ergänzungstarif nicht zulässig."));
                    efiStationärTarife.AddMeldung(meldungen.FirstOrDefault());
                    return efiStationärTarife;
                }
            }

            if (Daten.HatBestandsaktion(BT_AktionInfo.BuComfort.Fachlichenummer) == false)
            {
                if (!BetrieblicheKrankenversicherung)
                {
                    AddTarifToAuswahlliste(efiStationärTarife, BT_Tarif.KV_TARIFE.SG1);
                    AddTarifToAuswahlliste(efiStationärTarife, BT_Tarif.KV_TARIFE.SG2);
                }
                else
                {
                    if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_BisAlter70Erlaubt))
                        AddTarifToAuswahlliste(efiStationärTarife, BT_Tarif.KV_TARIFE.SG2);
                }

                AddTarifToAuswahlliste(efiStationärTarife, BT_Tarif.KV_TARIFE.SZU);

                if (BetrieblicheKrankenversicherung)
                {
                    AddTarifToAuswahlliste(efiStationärTarife, BT_Tarif.KV_TARIFE.SG2A);
                }
                return efiStationärTarife;
            }
            meldungen.Add(meldung.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.AendereProduktElement_4, "Bei BU-Comfort ist keine individuelle Tarifauswahl möglich."));
            efiStationärTarife.AddMeldung(meldungen.FirstOrDefault());
            #endregion Pflichtfeld

            return efiStationärTarife;
        }

        /// <summary>
        /// Supplement tariffs, including combined choices whose key joins two tariff names with a
        /// semicolon, such as SUH;AMED. Private business gets INFORM, INFORM with SUH, SUH with
        /// AMED, SUH, AMED and PEG. Company insurance gets SUH with AMED, SUH, AMED, FTBKV, KOMP,
        /// KOMPZ and CARE. BU-Comfort leaves only the empty entry. The stationary, preventive,
        /// dental and daily-allowance lists depend on the choice made here.
        /// </summary>
        public BT_ErfassungsfeldInfo<string> GetZalrorixErgaenzungEfi(BT_KrankenProdukt produkt)
        {
            BT_ErfassungsfeldInfo<string> efiErgaenzung = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("ZusatzErgaenzung", "Ergänzungstarife", new List<BT_AuswahlEintrag<string>>());
            efiErgaenzung.UpdateNoetig = true;
            AddTarifToAuswahlliste(efiErgaenzung, BT_Tarif.KV_TARIFE.Leer);
            if (Daten.HatBestandsaktion(BT_AktionInfo.BuComfort.Fachlichenummer) == false)
            {
                if (!BetrieblicheKrankenversicherung)
                {
                    AddTarifToAuswahlliste(efiErgaenzung, BT_Tarif.KV_TARIFE.INFORM);
                    efiErgaenzung.AuswahlListe.Add(new BT_AuswahlEintrag<string>(BT_Tarif.KV_TARIFE.INFORM + ";" + BT_Tarif.KV_TARIFE.SUH, BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.INFORM) + ";" + BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.SUH)));
                }
                efiErgaenzung.AuswahlListe.Add(new BT_AuswahlEintrag<string>(BT_Tarif.KV_TARIFE.SUH + ";" + BT_Tarif.KV_TARIFE.AMED, BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.SUH) + ";" + BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.AMED)));
                AddTarifToAuswahlliste(efiErgaenzung, BT_Tarif.KV_TARIFE.SUH);
                AddTarifToAuswahlliste(efiErgaenzung, BT_Tarif.KV_TARIFE.AMED);
                if (!BetrieblicheKrankenversicherung)
                {
                    AddTarifToAuswahlliste(efiErgaenzung, BT_Tarif.KV_TARIFE.PEG);
                }
                else
                {
                    AddTarifToAuswahlliste(efiErgaenzung, BT_Tarif.KV_TARIFE.FTBKV);
                    AddTarifToAuswahlliste(efiErgaenzung, BT_Tarif.KV_TARIFE.KOMP);
                    AddTarifToAuswahlliste(efiErgaenzung, BT_Tarif.KV_TARIFE.KOMPZ);
                    AddTarifToAuswahlliste(efiErgaenzung, BT_Tarif.KV_TARIFE.CARE);
                }
            }
            return efiErgaenzung;
        }

        /// <summary>
        /// Besides building the list, a chosen KOMP, KOMPZ or CARE removes any VORS tariff from the
        /// product, so building this field changes the model.
        /// </summary>
        public BT_ErfassungsfeldInfo<string> GetVorsorgezusatzEfi(BT_KrankenProdukt produkt)
        {
            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();
            BT_MeldungsFactory meldung = BT_Singleton<BT_MeldungsFactory>.Instance;
            BT_ErfassungsfeldInfo<string> efiVorsorge = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("ZusatzVorsorge", "Vorsorgetarife", new List<BT_AuswahlEintrag<string>>());
            AddTarifToAuswahlliste(efiVorsorge, BT_Tarif.KV_TARIFE.Leer);
            #region Pflichtfeld 
            // Vorsorge
            if (produkt != null)
            {
                if (produkt.HatKOMP() || produkt.HatKOMPZ() || produkt.HatCare())
                {
                    efiVorsorge.AddKennzeichen(BT_Kennzeichen.Button);
                    produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.VORS, false);
                    meldungen.Add(meldung.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.AendereProduktElement_4, "Die Auswahl eines Vorsorgetarifs ist für den gewählten Ergänzungstarif nicht zulässig."));
                    efiVorsorge.AddMeldung(meldungen.FirstOrDefault());
                    return efiVorsorge;
                }
            }
            if (Daten.HatBestandsaktion(BT_AktionInfo.BuComfort.Fachlichenummer) == false)
                AddTarifToAuswahlliste(efiVorsorge, BT_Tarif.KV_TARIFE.VORS);

            #endregion Pflichtfeld

            return efiVorsorge;
        }

        /// <summary>
        /// Dental tariffs. Unlike the other lists, PEG also blocks them. ZEP80 and, outside company
        /// insurance, ZR are offered unless the campaign is BU-Comfort. Company insurance always
        /// gets ZE30, ZE40 and ZE50. BieneMaja campaigns default to ZR instead of the empty entry.
        /// </summary>
        public BT_ErfassungsfeldInfo<string> GetZahnzusatzEfi(BT_KrankenProdukt produkt)
        {
            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();
            BT_MeldungsFactory meldung = BT_Singleton<BT_MeldungsFactory>.Instance;
            BT_ErfassungsfeldInfo<string> efiZusatzzahn =
                BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("ZusatzZahn", "Zahntarife", new List<BT_AuswahlEintrag<string>>());
            efiZusatzzahn.StandardWert = BT_Tarif.KV_TARIFE.Leer.ToString();
            AddTarifToAuswahlliste(efiZusatzzahn, BT_Tarif.KV_TARIFE.Leer);
            #region Pflichtfeld 
            if (produkt != null)
            {
                if (produkt.HatKOMP() || produkt.HatKOMPZ() || produkt.HatCare() || produkt.HatPEG())
                {
                    efiZusatzzahn.AddKennzeichen(BT_Kennzeichen.Button);
                    meldungen.Add(meldung.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.AendereProduktElement_4, "Die Auswahl eines Zahntarifs ist für den gewählten Ergänzungstarif nicht zulässig."));
                    efiZusatzzahn.AddMeldung(meldungen.FirstOrDefault());
                    return efiZusatzzahn;
                }
            }
            if (Daten.HatBestandsaktion(BT_AktionInfo.BuComfort.Fachlichenummer) == false)
            {
                AddTarifToAuswahlliste(efiZusatzzahn, BT_Tarif.KV_TARIFE.ZEP80);
                if (!BetrieblicheKrankenversicherung)
                {
                    AddTarifToAuswahlliste(efiZusatzzahn, BT_Tarif.KV_TARIFE.ZR);
                }
            }
            if (BetrieblicheKrankenversicherung)
            {
                AddTarifToAuswahlliste(efiZusatzzahn, BT_Tarif.KV_TARIFE.ZE30);
                AddTarifToAuswahlliste(efiZusatzzahn, BT_Tarif.KV_TARIFE.ZE40);
                AddTarifToAuswahlliste(efiZusatzzahn, BT_Tarif.KV_TARIFE.ZE50);
            }
            // Bestand Bienemaja
            if (Daten.HatBestandsaktion(BT_AktionInfo.BieneMaja.Fachlichenummer))
            {
                efiZusatzzahn.StandardWert = BT_Tarif.KV_TARIFE.ZR.ToString();
            }
            #endregion Pflichtfeld
            return efiZusatzzahn;
        }

        /// <summary>
        /// Without BieneMaja the default is the first list entry. That is the empty entry added
        /// above, so the default key is NIX.
        /// </summary>
        public BT_ErfassungsfeldInfo<string> GetZahnergaenzungEfi(BT_KrankenProdukt produkt)
        {
            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();
            BT_MeldungsFactory meldung = BT_Singleton<BT_MeldungsFactory>.Instance;
            BT_ErfassungsfeldInfo<string> ErgZahn = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("ZusatzZahnErgaenzung", "Zahnergänzungstarif", new List<BT_AuswahlEintrag<string>>());
            AddTarifToAuswahlliste(ErgZahn, BT_Tarif.KV_TARIFE.Leer);
            #region Pflichtfeld 
            if (produkt != null)
            {
                if (produkt.HatKOMP() || produkt.HatKOMPZ() || produkt.HatCare())
                {
                    ErgZahn.AddKennzeichen(BT_Kennzeichen.Button);
                    meldungen.Add(meldung.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.AendereProduktElement_4, "Die Auswahl eines Zahnergänzungstarif ist für den gewählten Ergänzungstarif nicht zulässig."));
                    ErgZahn.AddMeldung(meldungen.FirstOrDefault());
                    return ErgZahn;
                }
            }
            if (Daten.HatBestandsaktion(BT_AktionInfo.BuComfort.Fachlichenummer) == false)
                AddTarifToAuswahlliste(ErgZahn, BT_Tarif.KV_TARIFE.ZV);

            // Bestand Bienemaja
            if (Daten.HatBestandsaktion(BT_AktionInfo.BieneMaja.Fachlichenummer))
            {
                ErgZahn.StandardWert = BT_Tarif.KV_TARIFE.ZV.ToString();
            }
            else
            {
                BT_AuswahlEintrag<string> ergzahnhilfstarif = ErgZahn.AuswahlListe.FirstOrDefault();
                if (ergzahnhilfstarif != null)
                {
                    ErgZahn.StandardWert = ergzahnhilfstarif.Schluessel;
                }
            }
            #endregion Pflichtfeld

            return ErgZahn;
        }

        /// <summary>
        /// Four outcomes. With KOMP or KOMPZ, the TA tariff is removed and the field carries a
        /// hint. Outside the central campaign, the normal field with default 0 is returned. For the
        /// central campaign without BU-Comfort the result is null, so no field is shown. For the
        /// central campaign with BU-Comfort, a separate key with default 15 is returned.
        /// </summary>
        public BT_ErfassungsfeldInfo<int?> GetTagegeldEfi(BT_KrankenProdukt produkt)
        {
            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();
            BT_MeldungsFactory meldung = BT_Singleton<BT_MeldungsFactory>.Instance;
            BT_ErfassungsfeldInfo<int?> efiTagegeld = BT_ErfassungsfeldFabrik.InfoIntMitVorbelegungPflicht("KrankenTagegeldWert6", "Krankentagegeld in EUR nach 6 Wochen", 0);
            #region Pflichtfeld 

            if (produkt != null)
            {
                if (produkt.HatKOMP() || produkt.HatKOMPZ())
                {
                    efiTagegeld.AddKennzeichen(BT_Kennzeichen.Button);
                    produkt.LoescheTA();
                    meldungen.Add(meldung.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.AendereProduktElement_4, "Die Auswahl eines Tagegeldtarifs ist für den gewählten Ergänzungstarif nicht zulässig."));
                    efiTagegeld.AddMeldung(meldungen.FirstOrDefault());
                    return efiTagegeld;
                }
            }
            if (!IstZentraleAktion)
            {
                return efiTagegeld;
            }

            if (Daten.HatBestandsaktion(BT_AktionInfo.BuComfort.Fachlichenummer) == false)
            {
                return null; //kein krankentagegeld für die zentrale aktion
            }

            efiTagegeld = BT_ErfassungsfeldFabrik.InfoIntMitVorbelegungPflicht("KrankenFuerLebenTagegeldWert6", "Krankentagegeld in EUR nach 6 Wochen", 15);
            efiTagegeld.AddKennzeichen(BT_Kennzeichen.Button);

            #endregion Pflichtfeld

            return efiTagegeld;
        }

        public BT_ErfassungsfeldInfo<int?> GetKhtEfi(BT_KrankenProdukt produkt)
        {
            // kein Krankenhaustagegeld für bkv / zentrale Aktion
            if (!BetrieblicheKrankenversicherung && !IstZentraleAktion)
            {
                return BT_ErfassungsfeldFabrik.InfoIntMitVorbelegungPflicht("AktionenKrankenhausTagegeldWert", "Krankenhaustagegeld in EUR", 0);
            }
            return null;
        }

        public void PflegeTagegeldEfis(BT_ErfassungsfeldInfo gruppeGesamtvertrag, BT_KrankenProdukt produkt)
        {
            #region Pflicht
            if (produkt != null)
            {
                // Because pflegeInKomponente is true, any non-null product takes this branch:
                // tariff 54 and the nursing daily allowances are removed, and no fields are added.
                // The groups below are built only when no product is passed.
                bool pflegeInKomponente = true;
                #region Evridex Pflegjalvenex ohne Auswahl    
                if ((produkt.HatKOMP() || produkt.HatKOMPZ()) | pflegeInKomponente)
                {
                    if (pflegeInKomponente)
                    {
                        produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.Pflege_Tagegeld_2012_54, false);
                    }
                    produkt.LoeschePT();
                    return;
                }
                #endregion Evridex Pflegjalvenex ohne Auswahl    
            }
            #endregion Pflicht
            #region Standard
            // Private, non-central business gets tariff 54 as a choice plus the PTF1 to PTF3 and
            // PTS amounts. Company insurance outside the central campaign gets only the PTS
            // amount, and the central campaign gets no nursing group.
            if (!BetrieblicheKrankenversicherung && !IstZentraleAktion)
            {
                #region GruppePflegeversicherung
                BT_ErfassungsfeldInfo gruppePflegeversicherung = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppePflegeversicherung", "Ergänzung zur gesetzlichen Pflegeversicherung");
                gruppePflegeversicherung.Kennzeichen = BT_Kennzeichen.Button;
                gruppeGesamtvertrag.Add(gruppePflegeversicherung);
                BT_ErfassungsfeldInfo<string> efiförderPflege = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("FoerderPflege", "EVRIDEX Pflegjalvenex", new List<BT_AuswahlEintrag<string>>());
                AddTarifToAuswahlliste(efiförderPflege, BT_Tarif.KV_TARIFE.Leer);
                AddTarifToAuswahlliste(efiförderPflege, BT_Tarif.KV_TARIFE.Pflege_Tagegeld_2012_54);
                efiförderPflege.AddTo(gruppePflegeversicherung, produkt, GetWertProduktObj, BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Leer), SetWertProduktObj);

                BT_ErfassungsfeldInfo gruppeIndividuellePflegeAbsicherung = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeIndividuellePflegeAbsicherung", "Individuelle Absicherung");
                gruppeIndividuellePflegeAbsicherung.Kennzeichen = BT_Kennzeichen.Button;
                gruppePflegeversicherung.Add(gruppeIndividuellePflegeAbsicherung);

                BT_ErfassungsfeldInfo<int?> efiPtfWert1 = BT_ErfassungsfeldFabrik.InfoIntMitVorbelegungPflicht("AktionenPflegeTagegeldPTFWert1", "ab Pflegestufe I (PTF1)", 0);
                efiPtfWert1.AddTo(gruppePflegeversicherung, produkt, GetWertProduktObj, 0, SetWertProduktObj);
                BT_ErfassungsfeldInfo<int?> efiPtfWert2 = BT_ErfassungsfeldFabrik.InfoIntMitVorbelegungPflicht("AktionenPflegeTagegeldPTFWert2", "ab Pflegestufe II (PTF2)", 0);
                efiPtfWert2.AddTo(gruppePflegeversicherung, produkt, GetWertProduktObj, 0, SetWertProduktObj);
                BT_ErfassungsfeldInfo<int?> efiPtfWert3 = BT_ErfassungsfeldFabrik.InfoIntMitVorbelegungPflicht("AktionenPflegeTagegeldPTFWert3", "ab Pflegestufe III (PTF3)", 0);
                efiPtfWert3.AddTo(gruppePflegeversicherung, produkt, GetWertProduktObj, 0, SetWertProduktObj);
                BT_ErfassungsfeldInfo<int?> efiPtsWert1 = BT_ErfassungsfeldFabrik.InfoIntMitVorbelegungPflicht("AktionenPflegeTagegeldPTSWert", "stationäre Pflege (PTS)", 0);
                efiPtsWert1.AddTo(gruppePflegeversicherung, produkt, GetWertProduktObj, 0, SetWertProduktObj);
                #endregion GruppePflegeversicherung
            }
            else
            {
                if (!IstZentraleAktion)
                {
                    BT_ErfassungsfeldInfo gruppePflegeversicherung = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppePflegeversicherung", "Ergänzung zur gesetzlichen Pflegeversicherung");
                    gruppePflegeversicherung.Kennzeichen = BT_Kennzeichen.Button;
                    gruppeGesamtvertrag.Add(gruppePflegeversicherung);
                    BT_ErfassungsfeldInfo<int?> efiPtsWert1 = BT_ErfassungsfeldFabrik.InfoIntMitVorbelegungPflicht("AktionenPflegeTagegeldPTSWert", "stationäre Pflege (PTS)", 0);
                    efiPtsWert1.AddTo(gruppePflegeversicherung, produkt, GetWertProduktObj, 0, SetWertProduktObj);
                }
            }
            #endregion Standard
        }

        /// <summary>
        /// Its key and the keys of its child groups match the cases that SetWert handles under
        /// GruppeAntragAllgemein.
        /// </summary>
        private BT_ErfassungsfeldInfo GetStapelExpander()
        {
            BT_ErfassungsfeldInfo expander = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAntragAllgemein", "Stapel-ZentaTor-Erstellung für bKV");

            BT_ErfassungsfeldInfo efiarbeitgeber = GetArbeitgeberErfassungsfelder();
            if (efiarbeitgeber != null)
            {
                expander.KindInfos.Add(efiarbeitgeber);
            }

            BT_ErfassungsfeldInfo efibank = GetBankdatenErfassungsfelder();
            if (efibank != null)
            {
                expander.KindInfos.Add(efibank);
            }

            BT_ErfassungsfeldInfo efiantrag = GetAntragErfassungsfelder();
            if (efiantrag != null)
            {
                expander.KindInfos.Add(efiantrag);
            }

            BT_ErfassungsfeldInfo efizad = GetZadErfassungsfelder();
            if (efizad != null)
            {
                expander.KindInfos.Add(efizad);
            }

            return expander;
        }


        private BT_ErfassungsfeldInfo GetArbeitgeberErfassungsfelder()
        {
            // Passing GetArbeitgeber creates the employer if it is missing, so showing this group
            // already makes the company the policyholder.
            BT_ErfassungsfeldInfo erfassungsfeldInfo = BasisOf.GetAnschriftErfassungsfelder(GetArbeitgeber(), "GruppeAnschriftArbeitgeber", "Firma", false, false, false, false);

            // Wir brauchen unbedingt die Anrede
            BT_ErfassungsfeldInfo anrede = erfassungsfeldInfo.KindInfos.FirstOrDefault(k => k.Schluessel == "Anrede");
            if (anrede != null)
            {
                anrede.AddKennzeichen(BT_Kennzeichen.Enabled);
            }

            // alle Felder außer Straße/Hausnummer sollen Pflichtfelder sein
            erfassungsfeldInfo.KindInfos.ForEach(k =>
            {
                if (k.Schluessel != "StrasseHausnummer")
                {
                    k.PflichtFeld = true;
                    k.KindInfos.ForEach(kk => kk.PflichtFeld = true);
                }
            });

            // Group contract number of up to three digits, shown zero-padded: 7 displays as 007.
            // Values above 999 exceed the field's maximum.
            BT_ErfassungsfeldInfo<int?> efi = BT_ErfassungsfeldFabrik.InfoIntPflicht("Gruppenvertragsnummer", "Gruppenversicherungsnummer");
            efi.AnzeigeFormat = "000";
            efi.Max = 999;
            efi.AddTo(erfassungsfeldInfo, GetArbeitgeber(), GetWertPartnerObj, SetWertPartnerObj);

            return erfassungsfeldInfo;
        }

        /// <summary>
        /// Takes the general payment fields for the health line and puts the payment frequency
        /// field in front of them. SetWert stores that frequency on the product.
        /// </summary>
        private BT_ErfassungsfeldInfo GetBankdatenErfassungsfelder(bool prüfen = false)
        {
            BT_KrankenProdukt kp = KrankenProduktVersichertePerson;

            List<BT_ErfassungsfeldInfo> erfassungsfeldInfo = new BT_BLAntragOF { Daten = Daten, AktuellerBenutzer = AktuellerBenutzer }.GetAllgAntragZahlwegErfassungsfeldInfo(prüfen, BT_ST_Sparte.Kranken_020);

            BT_ErfassungsfeldInfo efiBankdaten = erfassungsfeldInfo.FirstOrDefault(e => e.Schluessel == "GruppeBankdaten");
            if (efiBankdaten != null)
            {
                var tempEfis = efiBankdaten.KindInfos;
                efiBankdaten.KindInfos = new List<BT_ErfassungsfeldInfo>();
                BT_KrankenEfiFactory.ZahlweiseEfiMitAuswahl.AddTo(efiBankdaten, kp, GetWertProduktObj, SetWertProduktObj);

                efiBankdaten.KindInfos.AddRange(tempEfis);
                efiBankdaten.AddKennzeichen(BT_Kennzeichen.Rechtsbuendig);
                efiBankdaten.AddKennzeichen(BT_Kennzeichen.Button);

                efiBankdaten.AnzeigeText = "Zahlweg/-weise";

                BT_ErfassungsfeldInfo temp = efiBankdaten.KindInfos.FirstOrDefault(k => k.Schluessel == "VnIstKontoinhaber");
                if (temp != null)
                {
                    temp.AddKennzeichen(BT_Kennzeichen.Button);
                }
            }
            return efiBankdaten;
        }

        /// <summary>
        /// Six role selectors share the list Firma, Arbeitnehmer. Policyholder and payer default to
        /// the first entry, Firma. The other four roles default to the last entry, Arbeitnehmer.
        /// Only the policyholder and payer selectors are created with the refresh variant.
        /// </summary>
        private BT_ErfassungsfeldInfo GetZadErfassungsfelder()
        {
            BT_ErfassungsfeldInfo erfassungsfeldInfo = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeZadVertragsbezuege", "ZAD Vertragsbezüge");

            List<BT_AuswahlEintrag<string>> AuswahlLieste = GetAuswahllisteZadBezug().ToList();
            BT_ErfassungsfeldInfo<string> efiRedesVN = BT_ErfassungsfeldFabrik.InfoComboBoxPflichtUpdate("ZadVersicherungsnehmer",
                                                                                              "VN – Versicherungsnehmer", AuswahlLieste);
            efiRedesVN.AddKennzeichen(BT_Kennzeichen.Button);
            efiRedesVN.AddTo(erfassungsfeldInfo, GetWertDatenObj, AuswahlLieste.First().Schluessel, SetWertDatenObj, true);

            BT_ErfassungsfeldInfo<string> efiRedesVP = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("ZadVersichertePerson", "VP – vers. Person", AuswahlLieste);
            efiRedesVP.AddKennzeichen(BT_Kennzeichen.Button);
            efiRedesVP.AddTo(erfassungsfeldInfo, GetWertDatenObj, AuswahlLieste.Last().Schluessel, SetWertDatenObj, true);

            BT_ErfassungsfeldInfo<string> efiRedesBZ = BT_ErfassungsfeldFabrik.InfoComboBoxPflichtUpdate("ZadBeitragszahler", "BZ – Beitragszahler", AuswahlLieste);
            efiRedesBZ.AddKennzeichen(BT_Kennzeichen.Button);
            efiRedesBZ.AddTo(erfassungsfeldInfo, GetWertDatenObj, AuswahlLieste.First().Schluessel, SetWertDatenObj, true);

            BT_ErfassungsfeldInfo<string> efiRedesBR = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("ZadBeitragsrueckerstattung",
                                                                                        "BR – Beitragsrückerstattung", AuswahlLieste);
            efiRedesBR.AddTo(erfassungsfeldInfo, GetWertDatenObj, AuswahlLieste.Last().Schluessel, SetWertDatenObj, true);

            BT_ErfassungsfeldInfo<string> efiRedesKO = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("ZadKorrespondenzpartner",
                                                                              "KO – Korrespondenzpartner", AuswahlLieste);
            efiRedesKO.AddTo(erfassungsfeldInfo, GetWertDatenObj, AuswahlLieste.Last().Schluessel, SetWertDatenObj, true);

            BT_ErfassungsfeldInfo<string> efiRedesLE = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("ZadLeistungsempfaenger",
                                                                                        "LE – Leistungsempfänger", AuswahlLieste);
            efiRedesLE.AddTo(erfassungsfeldInfo, GetWertDatenObj, AuswahlLieste.Last().Schluessel, SetWertDatenObj, true);

            return erfassungsfeldInfo;
        }

        private BT_ErfassungsfeldInfo GetAntragErfassungsfelder()
        {
            BT_ErfassungsfeldInfo erfassungsfeldInfo = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeErklaerung", "Weitere Daten zur Anmeldung");

            BT_ErfassungsfeldInfo<DateTime?> efiMin = BT_ErfassungsfeldFabrik.InfoDatumPflicht("MeldelisteFuerMonat", "Meldeliste für Monat");
            efiMin.Typ = BT_Typ.DatumMonatUndJahr;
            efiMin.AddTo(erfassungsfeldInfo, Antrag, GetWertAntragObj, SetWertAntragObj);

            BT_ErfassungsfeldInfo<DateTime?> efiAem = BT_ErfassungsfeldFabrik.InfoDatumPflicht("Datum", "Meldedatum");

            efiAem.AddTo(erfassungsfeldInfo, Antrag, GetWertAntragObj, SetWertAntragObj);

            BT_ErfassungsfeldInfo<string> efiString = BT_ErfassungsfeldFabrik.InfoStringPflicht("Ort", "Antragsort");
            // The place field's length limit comes from the model's maximum for Antragsort.
            efiString.Max = BT_Basis.GetMaxFeldlaenge("Antragsort", typeof(BT_Antrag));
            efiString.AddTo(erfassungsfeldInfo, Antrag, GetWertAntragObj, SetWertAntragObj);

            return erfassungsfeldInfo;
        }

        /// <summary>
        /// Buttonzeile
        /// </summary>
        private List<BT_ErfassungsfeldInfo> GetAngebotButtons()
        {
            // First row: the application button for the central campaign, the batch kinds and
            // non-company dezentral; the batch kinds label it create-and-send. Second row: the
            // contributions-only button for the central and dezentral kinds, marked by the
            // NurBeitraege data pair.
            List<BT_ErfassungsfeldInfo> list = new List<BT_ErfassungsfeldInfo>();

            // Buttonzeile für Zentator, Telefonverkauf, Zentrale und Dezentrale Aktion
            if (IstZentraleAktion || IstZentatorBkv || IstTelefonverkauf || IstZentatorBkvSyvizo || (IstDezentraleAktion && !BetrieblicheKrankenversicherung))
            {
                BT_ErfassungsfeldInfo eButtonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
                eButtonZeile.Typ = BT_Typ.Button;
                BT_ErfassungsfeldInfo<bool?> btnAng = BT_ErfassungsfeldFabrik.InfoBool("ButtonAntraegeErstellenSchluessel", IstZentatorBkv || IstTelefonverkauf || IstZentatorBkvSyvizo ? "Anträge erstellen und senden" : "PDF-Anträge erstellen");
                btnAng.DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string>("CallPara", "Antrag") };
                btnAng.UpdateNoetig = true;
                btnAng.Typ = BT_Typ.KnopfExker;
                btnAng.Wert = false;
                btnAng.Kennzeichen = BT_Kennzeichen.Unsichtbar;
                eButtonZeile.Add(btnAng);
                list.Add(eButtonZeile);
            }

            // Buttonzeile für Zentrale und Dezentrale Aktion
            if (IstZentraleAktion || IstDezentraleAktion)
            {
                BT_ErfassungsfeldInfo eButtonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile2", "ButtonZeile");
                eButtonZeile.Typ = BT_Typ.Button;
                BT_ErfassungsfeldInfo<bool?> btnBei = BT_ErfassungsfeldFabrik.InfoBool("ButtonBeitraegeErstellenSchluessel", "nur Beiträge erstellen");
                btnBei.DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string>("NurBeitraege", ""), new BT_AuswahlEintrag<string>("CallPara", "Antrag") };
                btnBei.UpdateNoetig = true;
                btnBei.Typ = BT_Typ.KnopfExker;
                btnBei.Kennzeichen = BT_Kennzeichen.Unsichtbar;
                btnBei.Wert = false;
                eButtonZeile.Add(btnBei);
                list.Add(eButtonZeile);
            }

            return list;
        }

        /// <summary>
        /// Steuerung, wann welche Buttons angezeigt werden / Boolbasierend
        /// </summary>
        private BT_ErfassungsfeldInfo GetSteuerungButtonsExpander()
        {
            // Group of hidden boolean flags read through GetWertSteuerungButtons. No setter is
            // registered, so the flags are read-only.
            BT_ErfassungsfeldInfo efiGruppeSteuerung = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeSteuerung", "Steuerung");
            BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetter(efiGruppeSteuerung);

            IBT_Meldung steuerGruppe = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.TriggerSelber_76, "Für Update beim Laden."); 

            BT_ErfassungsfeldInfo<bool?> efiStapelZentaTorJn = BT_ErfassungsfeldFabrik.InfoBool("StapelZentaTorJn", "StapelZentaTorJn");
            efiStapelZentaTorJn.AddTo(efiGruppeSteuerung, GetWertSteuerungButtonsObj);
            efiStapelZentaTorJn.AddMeldung(steuerGruppe);

            BT_ErfassungsfeldInfo<bool?> efiButtonBeitragJn = BT_ErfassungsfeldFabrik.InfoBool("ButtonBeitragJn", "ButtonBeitragJn");
            efiButtonBeitragJn.AddTo(efiGruppeSteuerung, GetWertSteuerungButtonsObj);
            efiButtonBeitragJn.AddMeldung(steuerGruppe);

            BT_ErfassungsfeldInfo<bool?> efiButtonPdfAntragJn = BT_ErfassungsfeldFabrik.InfoBool("ButtonPdfAntragJn", "ButtonPdfAntragJn");
            efiButtonPdfAntragJn.AddTo(efiGruppeSteuerung, GetWertSteuerungButtonsObj);
            efiButtonPdfAntragJn.AddMeldung(steuerGruppe);

            BT_ErfassungsfeldInfo<bool?> efiButtonMusterJn = BT_ErfassungsfeldFabrik.InfoBool("ButtonMusterJn", "ButtonMusterJn");
            efiButtonMusterJn.AddTo(efiGruppeSteuerung, GetWertSteuerungButtonsObj);
            efiButtonMusterJn.AddMeldung(steuerGruppe);

            BT_ErfassungsfeldInfo<bool?> efiButtonAnleitungJn = BT_ErfassungsfeldFabrik.InfoBool("ButtonAnleitungJn", "ButtonAnleitungJn");
            efiButtonAnleitungJn.AddTo(efiGruppeSteuerung, GetWertSteuerungButtonsObj);
            efiButtonAnleitungJn.AddMeldung(steuerGruppe);

            return efiGruppeSteuerung;
        }

        /// <summary>
        /// Adds a tariff entry to a string combo box. The empty tariff Leer is stored under the key
        /// NIX with Leer's display text. Any other field type throws InvalidCastException.
        /// </summary>
        private void AddTarifToAuswahlliste(BT_ErfassungsfeldInfo efi, BT_Tarif.KV_TARIFE tar)
        {
            BT_ErfassungsfeldInfo<string> efiString = efi as BT_ErfassungsfeldInfo<string>;
            if (efiString != null)
            {
                if (efiString.AuswahlListe == null)
                {
                    efiString.AuswahlListe = new List<BT_AuswahlEintrag<string>>();
                }
                efiString.AuswahlListe.Add(new BT_AuswahlEintrag<string>((tar == BT_Tarif.KV_TARIFE.Leer ? BT_Tarif.KV_TARIFE.NIX : tar).ToString(), BT_KrankenBasis.TarifIdFuerAusgabe(tar)));
            }
            else
            {
                throw new InvalidCastException("Ein Tarif kann nur zu einem Combobox-Erfassungsfeld hinzugefuegt werden.");
            }
        }

        /// <summary>
        /// Zentral and Dezentral are always offered. The batch entries depend on the user's
        /// permissions, and the XXL entry shares the ZentaTor permission.
        /// </summary>
        private IEnumerable<BT_AuswahlEintrag<string>> GetAuswahllisteWahlAktion()
        {
            List<BT_AuswahlEintrag<string>> list = new List<BT_AuswahlEintrag<string>>
                                                      {
                                                          new BT_AuswahlEintrag<string>(KrankenBasis.BT_KrankenBasis.Aktion.Zentrale.ToString(), "Zentral"),
                                                          new BT_AuswahlEintrag<string>(KrankenBasis.BT_KrankenBasis.Aktion.Dezentrale.ToString(), "Dezentral")
                                                      };

            if (DarfZentatorBkv)
            {
                list.Add(new BT_AuswahlEintrag<string>(KrankenBasis.BT_KrankenBasis.Aktion.ZentatorBkv.ToString(), "BKV-ZentaTor - Stapel"));
            }
            if (DarfTelefonverkauf)
            {
                list.Add(new BT_AuswahlEintrag<string>(KrankenBasis.BT_KrankenBasis.Aktion.Telefonverkauf.ToString(), "Telefonverkauf"));
            }
            // Shares the ZentaTor permission. Its entry is added after telephone sales, so the
            // order of the list stays the same.
            if (DarfZentatorBkv)
            {
                list.Add(new BT_AuswahlEintrag<string>(KrankenBasis.BT_KrankenBasis.Aktion.ZentatorBkvSyvizo.ToString(), "Stapelverarbeitung für XXL-Syvizo und Evridex"));
            }
            return list;
        }

        /// <summary>
        /// Contract status entries per kind. Zentrale gets Einzelversicherung only. Dezentrale gets
        /// single, group and company insurance. Telefonverkauf gets those three plus its own entry.
        /// ZentatorBkvSyvizo gets company insurance plus its own entry.
        /// </summary>
        private IEnumerable<BT_AuswahlEintrag<string>> GetAuswahllisteVertragsstatus()
        {
            IList<BT_AuswahlEintrag<string>> auswahlliste = new List<BT_AuswahlEintrag<string>>();
            if (!IstZentatorBkv && !IstZentatorBkvSyvizo)
            {
                auswahlliste.Add(new BT_AuswahlEintrag<string>("Einzelversicherung", "Einzelversicherung"));
            }

            if (!IstZentatorBkv && !IstZentraleAktion && !IstZentatorBkvSyvizo)
            {
                auswahlliste.Add(new BT_AuswahlEintrag<string>("Gruppenversicherung", "Gruppenversicherung"));
            }
            
            if (!IstZentraleAktion)
            {
                auswahlliste.Add(new BT_AuswahlEintrag<string>("betriebliche Krankenversicherung", "betriebliche Krankenversicherung"));
            }

            if (IstTelefonverkauf)
            {
                auswahlliste.Add(new BT_AuswahlEintrag<string>("Krankenversicherung Telefonverkauf", "Krankenversicherung Telefonverkauf"));
            }
            if (IstZentatorBkvSyvizo)
            {
                auswahlliste.Add(new BT_AuswahlEintrag<string>("Stapelverarbeitung für XXL-Syvizo und Evridex", "Stapelverarbeitung für XXL-Syvizo und Evridex"));
            }
            return auswahlliste;
        }

        /// <summary>
        /// GetZadErfassungsfelder relies on this order: First() gives Firma and Last() gives
        /// Arbeitnehmer as defaults.
        /// </summary>
        private static IEnumerable<BT_AuswahlEintrag<string>> GetAuswahllisteZadBezug()
        {
            List<BT_AuswahlEintrag<string>> list = new List<BT_AuswahlEintrag<string>>
                                                       {
                                                           new BT_AuswahlEintrag<string>(ZadBezug.Firma.ToString(), ZadBezug.Firma.ToString()),
                                                           new BT_AuswahlEintrag<string>(ZadBezug.Arbeitnehmer.ToString(), ZadBezug.Arbeitnehmer.ToString())
                                                       };
            return list;
        }
        #endregion AngebotErfassungsfelderGetter
        #endregion Getter
    }
}
