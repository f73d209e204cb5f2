/*
 * Builds the input form for an employer's company data and writes posted values back into the
 * employer, its contact person and its IBAN bank connection, all held in the partner list of the
 * shared application data. GetTabErfassungsfeld first makes sure a handed-over person with an
 * employer exists, then returns a tree of fields. SetWert walks the posted tree three levels deep
 * and copies values into the partners. Employer and contact person are not stored in fields but
 * looked up from the application on every read. A pressed "switch to private business" button sets
 * a flag in SetWert, so the next GetTabErfassungsfeld attaches a generated CalneDex file to the
 * send button.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using System;
using System.Collections.Generic;
using System.Linq;
namespace SYRIVO.Net.BL.Kundendaten
{
    public class BT_Firmendaten : BT_BasisOF
    {
        //________________________________________________________________________________

        private BT_Bankverbindung bankverbindungFirma = null;
        /// <summary>
        /// Set only by SetWert when the switch button was posted, and reset at the start of every
        /// SetWert call, so it reflects just the latest posted values.
        /// </summary>
        private bool ModulWechselnZuKunde = false;

        //________________________________________________________________________________

        /// <summary>
        /// Firmendaten Konstruktor, Geschäftsvorgang wird abgeleitet
        /// </summary>
        public BT_Firmendaten(BT_TAA _taa)
            : base(_taa)
        {
            // The module name is written into the TAA before the logger reads it, so log entries
            // carry this module's name.
            _taa.Modulname = Modul.LV_Firmendaten.ToString();
            Log4BT.Applikation = _taa.Modulname;
            base.SetzeInfoVersionKundenrechner(false);
            // From here on the passed TAA serves as this instance's application data.
            Daten = _taa;
        }

        //________________________________________________________________________________

       /// <summary>
       /// Erzeugt zusätzliche CalneDex-Datei für den Wechsel zum Kunden
       /// </summary>
       /// <returns></returns>
        public byte[] BiproBestuecken()
        {
            // The application placed in the file comes from the factory's customer data object;
            // the CalneDex module name is derived from that object's TAA.
            var kundendaten = BT_KundendatenFirmendatenFactory.CreateKundendaten();

            byte[] dataArray;

            string fehler;
            string calnedexModul = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(BT_Basis.GetModul(kundendaten.TAA));
            string hashValue = "ctrl_AA_00";
            var generator = new CalneDexDateiGenerator();
            // On failure the error text is discarded and null is returned, so the caller gets no
            // bytes and no reason.
            if (!generator.TryGeneriereCalneDexDatei(BT_Basis.ToByteArray(kundendaten.Antrag), "00000000-0000-0000-0000-000000000000", calnedexModul, hashValue, out dataArray, out fehler))
                return null;

            return dataArray;
        }

        //________________________________________________________________________________

        public override void NeuesAngebot()
        {
            // Replaces the whole application data with a fresh one, so any employer, person and
            // bank connection entered so far are dropped.
            var firmendaten = BT_KundendatenFirmendatenFactory.CreateFirmendaten();
            Daten = firmendaten.Daten;
        }
        //________________________________________

        public override bool KundenDatenUebernahmeDialogAnzeigen()
        {
            // Any non-null name is enough, even an empty one, whereas the address only counts when
            // street and house number contain a non-blank character.
            if (Arbeitgeber != null)
            {
                if (Arbeitgeber.Name != null)
                    return true;
                if (!string.IsNullOrWhiteSpace(Arbeitgeber.StrasseMitHausnummer()))
                    return true;
            }
            // Without employer name or address there is nothing to take over.
            return false;
        }
        //________________________________________

        public override BT_Geschaeftsvorgang LiefereGeschaeftsvorgangMitKunden()
        {
            // Partners are added in the order employer, handed-over person, contact person, and
            // null ones are skipped; with no employer and no person the result holds just the
            // contact person if one is found, otherwise none.
            var GV = new BT_Antrag();

            if (Arbeitgeber != null)
                GV.Partner.Add(Arbeitgeber);

            var person = GetUebergebenePerson(Antrag);
            if (person != null)
                GV.Partner.Add(person);

            if (Ansprechpartner != null)
                GV.Partner.Add(Ansprechpartner);

            return GV;
        }
        //________________________________________

        /// <summary>
        /// Sorgt dafür, dass sich im KundenObjekt die Kundendaten befindes
        /// </summary>
        /// <param name="_geschaeftsvorgang">im Bipro enthaltener TAA</param>
        public override void SetzeKundeAusGeschaeftsvorgang(BT_Geschaeftsvorgang _geschaeftsvorgang)
        {
            // The current partners are copied so they survive the clear below and end up behind
            // any newly added person.
            List<BT_Partner> partnerListeOrg = new List<BT_Partner>(); //merken wenn was vom Kunden freundlicherweise schon in TAA geschrieben wurde

            foreach (var item in this.Daten.Partnerliste())
                partnerListeOrg.Add(item);


            // After clearing, the handed-over person is added first and the saved partners are
            // appended afterwards in their old order.
            this.Daten.Partnerliste().Clear();

            BT_Person uebergebenePerson = null;
            BT_JuristischePerson uebergebenePersonArbeitgeber = null;
            // The handed-over person is only looked up when the business case is a BT_Antrag;
            // otherwise it stays null and the block below is skipped.
            if (_geschaeftsvorgang is BT_Antrag)
                uebergebenePerson = GetUebergebenePerson((BT_Antrag)_geschaeftsvorgang);

            // The block needs a handed-over person; it runs when that person is not yet listed or
            // the business case is an analysis.
            if (uebergebenePerson != null && (!(this.PartnerListe.Any(x => x.PartnerID == uebergebenePerson.PartnerID)) || _geschaeftsvorgang is BT_Analyse)) // Kunde kann auch im Bipro auftauchen obwohl keine übergebene Person da ist, z.b arbeitgeberfreigabe
            {
                // The new person carries only the PartnerID of the handed-over one; no other
                // person data is copied.
                var person = new BT_Person() { PartnerID = uebergebenePerson.PartnerID };
                this.Daten.Partnerliste().Add(person);
                // Only the first employer counts, and one that is not a legal person is treated as
                // no employer.
                uebergebenePersonArbeitgeber = _geschaeftsvorgang.GetArbeitgeber(uebergebenePerson.PartnerID).FirstOrDefault() as BT_JuristischePerson;
                if (uebergebenePersonArbeitgeber != null)
                {
                    Antrag.SetArbeitgeber(person, uebergebenePersonArbeitgeber);
                    // The contact person is taken from the business case, not from this
                    // application, and linked to the employer only if one exists.
                    var ansprechpartner = _geschaeftsvorgang.GetAnsprechpartner(uebergebenePersonArbeitgeber.PartnerID).FirstOrDefault();
                    if (ansprechpartner != null)
                        this.Daten.SetAnsprechpartner(uebergebenePersonArbeitgeber, ansprechpartner);
                }

            }
            //wenn also eine Person übergeben wurde dies überschreibt einen ggf. zuvor bestehenden Kundendaten

            foreach (var item in partnerListeOrg)
                this.Daten.Partnerliste().Add(item);
        }
        //________________________________________

        public BT_JuristischePerson Arbeitgeber
        {
            get
            {
                BT_Person uebergebenePerson = null;
                BT_JuristischePerson uebergebenePersonArbeitgeber = null;

                // The employer is looked up again on every read, so it reflects changes made to
                // the application in between, such as the company created in GetTabErfassungsfeld.
                uebergebenePerson = GetUebergebenePerson(Antrag);
                if (uebergebenePerson != null)
                {
                    uebergebenePersonArbeitgeber = Antrag.GetArbeitgeber(uebergebenePerson.PartnerID).FirstOrDefault() as BT_JuristischePerson;
                    if (uebergebenePersonArbeitgeber != null)
                        return uebergebenePersonArbeitgeber;
                }
                return null;
            }
        }

        public BT_Person Ansprechpartner
        {
            get
            {
                BT_TAA taa = base.TAA;
                // Without an employer there is no contact person.
                if (Arbeitgeber == null)
                    return null;
                // The contact person is found through an Ansprechpartner_15 relation pointing at
                // the employer's PartnerID.
                var ansprechpartnerBeziehung = new BT_Partnerbeziehung()
                {
                    Art = BT_EnumPartnerbeziehungBasis.Ansprechpartner_15,
                    PartnerID = Arbeitgeber.PartnerID
                };
                var partnerListe = taa.GetPartnerListe(ansprechpartnerBeziehung);

                var ansprechpartner = TAA.GetAnsprechpartner(Arbeitgeber.PartnerID);
                // Only the first partner of that relation is used; if it is not a BT_Person the
                // cast yields null.
                if (partnerListe.Count > 0)
                {
                    if (partnerListe[0] != null)
                        return partnerListe[0] as BT_Person;
                }

                return null;
            }
        }
        //________________________________________

        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            try
            {
                #region Vorbereitungen
                // When no employer exists, a new person with an empty company as employer is
                // created so every field below has a partner to bind to.
                if (Arbeitgeber == null)
                {
                    //Wir müssen die Rohdaten im Partner update nehmen: sonst knallt es bei Menschen die gar keine Firma haben
                    var partnerListe = new List<BT_Partner>();
                    foreach (var item in Daten.Partnerliste())
                        partnerListe.Add(item);


                    // The list is cleared first so the new person and company come before the
                    // partners that were already there.
                    Daten.Partnerliste().Clear();


                    var person = Antrag.NeuePersonErstellenUndHinzufuegen();
                    var firma = new BT_JuristischePerson();
                    Antrag.SetArbeitgeber(person, firma);

                    foreach (var item in partnerListe)
                        Daten.Partnerliste().Add(item);

                }


                // The payer defaults to the employer; this relies on the employer existing, which
                // the step above ensures.
                if (this.Antrag.Beitragszahler == null)
                    this.Antrag.Beitragszahler = new BT_Beitragszahler() { PartnerID = this.Arbeitgeber.PartnerID };


                #endregion

                #region Erfassungsfelder hinzufügen
                // Hauptpunkt
                var obenPunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("Firmendaten", "Firmendaten");

                // Modulüberschrift
                var gruppeModulUeber = GetExpanderModulUeberschrift(SYRIVO.Net.BL.Basis.BT_Basis.GetModul(Daten), false, null);
                // The module heading group is the parent of all following groups; SetWert depends
                // on this depth.
                gruppeModulUeber.AddTo(obenPunkt);

                // Menüzeile

                var gruppeButton = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
                gruppeButton.Typ = BT_Typ.ButtonZeile;

                // Zu Kunde wechseln
                var btnZuKundeWechseln = new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "ButtonZuKundeWechseln",
                    AnzeigeText = "Zu Privatgeschäft wechseln",
                    Wert = false,
                    PflichtFeld = false,
                    UpdateNoetig = false,
                    DatenPaare = new List<BT_AuswahlEintrag<string>>
                  {
                      new BT_AuswahlEintrag<string>
                      {Schluessel = "NaviButton", Wert = ""} // fuer Navigation
                  }
                };
                // SetWert looks for this key to detect a switch to private business.
                gruppeButton.Add(btnZuKundeWechseln);

                var btnFirmaLaden = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonFirmaLaden", "Bestehende Firma laden");
                btnFirmaLaden.PflichtFeld = false;
                btnFirmaLaden.Typ = BT_Typ.ButtonFallLaden;
                btnFirmaLaden.Wert = false;
                gruppeButton.Add(btnFirmaLaden);

                // The send button gets an empty caption and the LadeCaption mark; its file data is
                // filled further below only when a switch was requested.
                var sendButton = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonSenden", "");
                sendButton.Typ = BT_Typ.Datei_1;
                sendButton.AddKennzeichen(BT_Kennzeichen.LadeCaption);
                gruppeButton.Add(sendButton);

                gruppeModulUeber.Add(gruppeButton);
                #endregion

                // Firma  Name Strasse Postleitzahl Ort Branchenschluessel
                AddPartnerAnschriftErfassungsfeldInfo(Arbeitgeber, gruppeModulUeber, true, true, true, false);

                // Adds the employer's extra fields for the Geschaeftsvermoegen_41 line of
                // business.
                AddPersonZusatzErfassungsfeldInfo(Arbeitgeber, gruppeModulUeber, BT_ST_Sparte.Geschaeftsvermoegen_41, true, true);

                // Erfassungsfeld Bankverbindung
                var eBV = BT_ErfassungsfeldFabrik.InfoUeberschriftFett("Bankverbindung", "Bankverbindung");
                eBV.SetKennzeichenFuerAlle(BT_Kennzeichen.KopfDuennerStrich);
                gruppeModulUeber.Add(eBV);

                #region Bankverbindung
                if (Arbeitgeber != null)
                {
                    // An IBAN bank connection is created and attached to the employer when
                    // missing, so the field builder and later SetWert calls always find one.
                    var partnerHatBankverbindung = Arbeitgeber.GetBankverbindung(BT_ST_TypDerBankverbindung.IBAN_0);
                    if (partnerHatBankverbindung == null)
                    {
                        bankverbindungFirma = new BT_Bankverbindung()
                        {
                            Bankverbindung = BT_ST_TypDerBankverbindung.IBAN_0
                        };
                        Arbeitgeber.SetBankverbindung(bankverbindungFirma);
                    }
                    else
                        bankverbindungFirma = partnerHatBankverbindung;
                }
                // With no employer, bankverbindungFirma still holds its previous value, which may
                // be null.
                getSepaBankbindungsErfassungsfelder(eBV, bankverbindungFirma, false, true);

                eBV.Add(GetButtonZeile("ButtonErzeugenIbanBic", "IBAN/BIC erzeugen", null, BT_Kennzeichen.GrundNormalAusgeschaltet_SzenarioTrivial));

                #endregion

                // Menüzeile
                var gruppeButton2 = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile2", "ButtonZeile");
                gruppeButton2.Typ = BT_Typ.ButtonZeile;
                var btnSave = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonSpeichern", "Speichern");
                btnSave.PflichtFeld = false;
                btnSave.Typ = BT_Typ.ButtonSpeichern;
                btnSave.Wert = false;
                gruppeButton2.Add(btnSave);

                // Neue Erfassungsperson
                var btnNeuePerson = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonNeueFirma", "Neue Firma");
                btnNeuePerson.PflichtFeld = false;
                btnNeuePerson.Typ = BT_Typ.ButtonNeuesAngebot;
                btnNeuePerson.Wert = false;
                gruppeButton2.Add(btnNeuePerson);

                gruppeModulUeber.Add(gruppeButton2);

                // The flag comes from the preceding SetWert call; only then is the CalneDex file
                // built and handed to the send button.
                if (ModulWechselnZuKunde)
                {
                    byte[] dateiDaten = BiproBestuecken(); // enthält immer den aktuellen Wert
                    DatenpaareFuerDateiLadenBestuecken(sendButton, dateiDaten);
                }

                //  Alle anderen Pflichtfeldkennzeichen sind nun falsch: setzen auf false
                obenPunkt.SetPflichtfeldFuerAlle(false);

                return obenPunkt;
            }
            catch (Exception ex)
            {
                // Any failure while building the form is rethrown as a BT_Exception with a message
                // for incomplete or faulty data, keeping the original as inner exception.
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Unternehmenslogik, ex), ex);
            }

        }

        /// <summary>
        /// Eingaben in _efis, werden in passende Variable geschrieben. Rekursive Methode.
        /// </summary>
        /// <param name="_efis"></param>
        public void SetWert(List<BT_ErfassungsfeldInfo> _efis)
        {
            // A null list fails at once instead of leaving the flag unchanged.
            if (_efis == null)
                throw new ArgumentNullException("_efis",
                    "interner Fehler in VorsorgeInfoOF: SetWert muss eine gültige EFI-Liste erhalten!");

            // Resetting before the walk means the flag is true only when the switch button is
            // present in this posting.
            ModulWechselnZuKunde = false;
  


            // Walks three fixed levels: for the tree from GetTabErfassungsfeld the top point, the
            // module heading, and then the groups and fields under it, which are the ones handled
            // here.
            foreach (var efi in _efis)
            {
                foreach (var efiKind1 in efi.KindInfos)
                {
                    foreach (var efiKind2 in efiKind1.KindInfos)
                    {

                        // Every third-level node is offered to the person setter for the employer,
                        // whatever its key, before the key-specific branches below.
                        SetWertPerson(efiKind2, Arbeitgeber, null);
                        
                        if (efiKind2.Schluessel == "Bankverbindung")
                        {
                            foreach (var item in efiKind2.KindInfos)
                            {
                                // Expects an employer with an IBAN bank connection, as created by
                                // GetTabErfassungsfeld; each direct child of the bank section is
                                // offered to the bank setter.
                                SetWertBankverbindungObj(item, Arbeitgeber.GetBankverbindung(BT_ST_TypDerBankverbindung.IBAN_0));

                                // The BLZ/institute and IBAN rows are groups, so their own child
                                // fields are passed on one level deeper.
                                if (item.Schluessel == "ZeileBLZInstitut")
                                {
                                    foreach (var zeilenFeld in item.KindInfos)
                                        SetWertBankverbindungObj(zeilenFeld, Arbeitgeber.GetBankverbindung(BT_ST_TypDerBankverbindung.IBAN_0));
                                }
                                if (item.Schluessel == "ZeileIBAN")
                                {
                                    foreach (var zeilenFeld in item.KindInfos)
                                        SetWertBankverbindungObj(zeilenFeld, Arbeitgeber.GetBankverbindung(BT_ST_TypDerBankverbindung.IBAN_0));
                                }
                            }
                        }
                        else if (efiKind2.Schluessel == "GruppeButtonZeile")
                        {
                            foreach (var efiKindKind in efiKind2.KindInfos)
                            {

                                // The button counts as pressed when it is posted without the mark
                                // that its setter is not to be called (an unchanged button).
                                if (efiKindKind.Schluessel == "ButtonZuKundeWechseln" && !efiKindKind.IstSetterNichtAufrufen())
                                {
                                    ModulWechselnZuKunde = true;
                                }
                            }
                        }
                        else if (efiKind2.Schluessel == "ArbeitgeberAnsprechpartner")
                        {
                            // The contact person's name and function are set through the TAA for
                            // the current employer from the field's text.
                            TAA.SetAnsprechpartnerName(Arbeitgeber, efiKind2.WertText());
                        }
                        else if (efiKind2.Schluessel == "FunktionDesAnsprechpartners")
                        {
                            TAA.SetAnsprechpartnerFunktion(Arbeitgeber, efiKind2.WertText());
                        }
                    }
                }
            }
        }
    }
}
