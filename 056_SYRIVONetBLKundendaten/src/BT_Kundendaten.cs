/*
 * Builds the field tree for a customer-data input screen on top of the shared base class and
 * writes posted values back into the customer held in the request data. GetTabErfassungsfeld first
 * ties the policyholder and the payer to the customer. It then nests a module header with a button
 * row, address fields, birth data, a bank-account group and a second button row under one heading,
 * and finally clears all required marks. SetWert walks the posted fields three levels deep, hands
 * them to the person, tax-residence, TAA and bank setters, and records whether the
 * switch-to-company button was pressed. The next GetTabErfassungsfeld call reads that flag and
 * attaches a CalneDex file from BiproBestuecken to the send button, so SetWert has to run before
 * the field tree is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.Kundendaten
{
    /// <summary>
    /// Erfassung der Kundendaten.
    /// </summary>
    public class BT_Kundendaten : BT_BasisOF
    {
        /// <summary>
        /// Main bank account used by the last GetTabErfassungsfeld call, either the customer's
        /// existing one or one created there; SetWert does not read this field but looks the
        /// account up on the customer again.
        /// </summary>
        private BT_Bankverbindung bankverbindungKunde;
        /// <summary>
        /// Set only by SetWert and read by GetTabErfassungsfeld; false until a posting contains the
        /// pressed switch button.
        /// </summary>
        private bool ModulWechselnZuFirma;

        /// <summary>
        /// Der Konstruktor erhält den TAA mit den benötigten Anfragedaten.
        /// </summary>
        /// <param name="_taa"></param>
        public BT_Kundendaten(BT_TAA _taa)
            : base(_taa)
        {
            // The module name is written into the TAA before the logging application name is taken
            // from it, so both carry the same value.
            _taa.Modulname = Modul.LV_Kundendaten.ToString();
            Global.Logging.Log4BT.Applikation = _taa.Modulname;
            SetzeInfoVersionKundenrechner(false);
            Daten = _taa;
        }

        /// <summary>
        /// Erzeugt aus einem neuen Firmendaten-Antrag eine CalneDex-Datei
        /// </summary>
        public byte[] BiproBestuecken()
        {
            // The file content comes from a freshly created company-data object, not from this
            // instance's customer data.
            BT_Firmendaten o = BT_KundendatenFirmendatenFactory.CreateFirmendaten();
            byte[] antrag;
            string errorText;
            string s0HourModuleName = Basis.BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(Basis.BT_Basis.GetModul(o.TAA));
            string s0HourFileName = "ctrl_AA_00";
            // On failure the error text is dropped and null is returned, so callers must handle a
            // null result.
            if (!new CalneDexDateiGenerator().TryGeneriereCalneDexDatei(Basis.BT_Basis.ToByteArray(o.Antrag), Guid.Empty.ToString(), s0HourModuleName, s0HourFileName, out antrag, out errorText))
            {
                return null;
            }

            return antrag;
        }

        /// <summary>
        /// Übernimmt die Daten eines neu erzeugten, leeren Kundendatensatzes.
        /// </summary>
        public override void NeuesAngebot()
        {
            // Only Daten is taken over from the new instance; this instance's bankverbindungKunde
            // and ModulWechselnZuFirma keep their values.
            BT_Kundendaten h = BT_KundendatenFirmendatenFactory.CreateKundendaten();
            Daten = h.Daten;
        }

        /// <summary>
        /// Nutzt den bestehenden Datensatz und erstellt die ErfassungsfeldInfoListe 
        /// </summary>
        /// <param name="_tabSchluessel"></param>
        /// <param name="_pruefen"></param>
        /// <returns></returns>
        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            // Any exception while building the tree is rethrown as BT_Exception with the original
            // as inner exception and a message from the MORPH log area.
            try
            {
                // auf jeden Fall einen BasisKunden im TAA erzeugen
                BT_Person kunde = KundeAlsPerson;
                //Beitragszahler prüfen
                Antrag.SetVersicherungsNehmer(kunde);

                // A missing payer is created here; the assignment below then also ties an already
                // existing payer to the customer's partner ID.
                if (Antrag.Beitragszahler == null)
                {
                    Antrag.Beitragszahler = new BT_Beitragszahler
                    {
                        PartnerID = KundeAlsPerson.PartnerID,
                    };
                }
                Antrag.Beitragszahler.PartnerID = KundeAlsPerson.PartnerID;

                // die erste Obergruppe erzeugen (in diesem Falle die Überschrift)
                BT_ErfassungsfeldInfo efiUeberschrift = BT_ErfassungsfeldFabrik.InfoOberpunkt("Kundendaten", "Kundendaten");
                // das Modulinformationsfeld im Kopf erzeugen
                BT_ErfassungsfeldInfo input = GetExpanderModulUeberschrift(Basis.BT_Basis.GetModul(Daten), false, null);
                // The module header hangs under the heading, and all later groups are added to the
                // header, giving the heading, header and group depth that SetWert walks.
                input.AddTo(efiUeberschrift);

                BT_ErfassungsfeldInfo buttonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
                buttonZeile.Typ = BT_Typ.ButtonZeile;

                // Its key is the one SetWert looks for inside GruppeButtonZeile to detect a switch
                // to company business.
                BT_ErfassungsfeldInfo<bool?> efiButtonZuFirmaWechseln = new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "ButtonZuFirmaWechseln",
                    AnzeigeText = "Zu Firmengeschäft wechseln",
                    Wert = false,
                    PflichtFeld = false,
                    UpdateNoetig = false,
                    DatenPaare =
                        new List<BT_AuswahlEintrag<string>>()
                            {
                                new BT_AuswahlEintrag<string>()
                                {
                                    Schluessel = "NaviButton",
                                    Wert = ""
                                }
                            }
                };
                buttonZeile.Add(efiButtonZuFirmaWechseln);


                // The factory creates this as a required bool field, so PflichtFeld is reset to
                // false right after.
                BT_ErfassungsfeldInfo<bool?> efiButtonHaendlerLaden = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonKundeLaden", "Bestehenden Kunden laden");
                efiButtonHaendlerLaden.PflichtFeld = false;
                efiButtonHaendlerLaden.Typ = BT_Typ.DateiLadenOhneSpeichern;
                efiButtonHaendlerLaden.Wert = false;
                buttonZeile.Add(efiButtonHaendlerLaden);

                // The send button gets file data only at the end of this method, and only when a
                // switch to company business was requested.
                BT_ErfassungsfeldInfo<bool?> efiAntragSenden = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonSenden", "");
                efiAntragSenden.Typ = BT_Typ.ButtonDateiLaden;
                efiAntragSenden.AddKennzeichen(BT_Kennzeichen.SpeichernAlsDialog);
                buttonZeile.Add(efiAntragSenden);

                input.Add(buttonZeile);

                // alle Anschrift-Informationen für den Versicherungsnehmer erzeugen (s.BasisOF.cs) 
                AddPartnerAnschriftErfassungsfeldInfo(kunde, input, true, false, true, false);
                // Find returns null when the address helper added no such group or field, so the
                // Herr/Frau list is set only when both levels exist.
                BT_ErfassungsfeldInfo efiAnrede = input.KindInfos.Find(efi => efi.Schluessel == "AnredeTitel");
                if (efiAnrede != null)
                {
                    BT_ErfassungsfeldInfo efiAnredeFeld = efiAnrede.KindInfos.Find(efi => efi.Schluessel == "Anrede");
                    if (efiAnredeFeld != null)
                    {
                        efiAnredeFeld.SetAuswahlListe(BT_Auswahllisten.AnredeComboboxHerrFrau);
                    }
                }

                // Geburtsdaten für den Versicherungsnehmer erzeugen (s.BasisOF.cs)
                AddPersonZusatzErfassungsfeldInfo(kunde, input, BT_ST_Sparte.ErweiterterKundenDatensatz, false, true);

                // die Zeile Bankverbindung fängt mit einer Überschrift an
                BT_ErfassungsfeldInfo efiBankverbindung = BT_ErfassungsfeldFabrik.InfoUeberschriftFett("Bankverbindung", "Bankverbindung");
                efiBankverbindung.SetKennzeichenFuerAlle(BT_Kennzeichen.BeratungAufZeileReduzieren);
                input.Add(efiBankverbindung);

                // jetzt holen wir uns die bestehende Bankverbindung (falls es bereits eine gibt, ansonsten legen wir eine neue an)
                BT_Bankverbindung bankverbindungSchluessel = kunde.GetBankverbindung(BT_ST_TypDerBankverbindung.Hauptbankverbindung);

                // Without a main account a new one is created and attached to the customer, so the
                // bank fields always have an object behind them.
                if (bankverbindungSchluessel == null)
                {
                    // erzeuge neue Bankverbindung (hinterlegt beim Kunden)
                    bankverbindungKunde = new BT_Bankverbindung
                    {
                        Bankverbindung = BT_ST_TypDerBankverbindung.Hauptbankverbindung
                    };
                    KundeAlsPerson.SetBankverbindung(bankverbindungKunde);
                }
                else
                {
                    bankverbindungKunde = bankverbindungSchluessel;
                }
                // erzeuge die EFI's für die Bankverbindungen (im BasisOF)
                getSepaBankbindungsErfassungsfelder(efiBankverbindung, bankverbindungKunde, false, true);


                // The second row with save and new-customer buttons comes after the bank group, so
                // it ends up last under the header.
                BT_ErfassungsfeldInfo buttonZeile2 = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile2", "ButtonZeile");
                buttonZeile2.Typ = BT_Typ.ButtonZeile;

                BT_ErfassungsfeldInfo<bool?> efiSpeichern = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonSpeichern", "Speichern");
                efiSpeichern.PflichtFeld = false;
                efiSpeichern.Typ = BT_Typ.DateiSpeichern;
                efiSpeichern.Wert = false;
                buttonZeile2.Add(efiSpeichern);

                BT_ErfassungsfeldInfo<bool?> efiNeuerKunde = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonNeuerKunde", "Neuer Kunde");
                efiNeuerKunde.PflichtFeld = false;
                efiNeuerKunde.Typ = BT_Typ.NeuBerechnen;
                efiNeuerKunde.Wert = false;
                buttonZeile2.Add(efiNeuerKunde);

                input.Add(buttonZeile2);

                // Uses the flag from the last SetWert call; if BiproBestuecken fails, its null
                // result is passed on unchanged.
                if (ModulWechselnZuFirma)
                {
                    byte[] antrag = BiproBestuecken();
                    DatenpaareFuerDateiLadenBestuecken(efiAntragSenden, antrag);
                }

                // zum Schluss werden die Pflichtfeld-Markierungen für alle Felder zurückgesetzt
                efiUeberschrift.SetPflichtfeldFuerAlle(false);

                // The heading root is returned, not the header group, so a caller sees the full
                // three-level tree.
                return efiUeberschrift;
            }
            catch (Exception trex)
            {
                throw new Global.Meldung.BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(Global.Logging.BT_LogBereich.MORPH, trex), trex);
            }
        }

        /// <summary>
        /// Als "heimliche" Schnittstelle können die Eingabe-Daten zugewiesen werden
        /// </summary>
        /// <param name="_efis"></param>
        public void SetWert(List<BT_ErfassungsfeldInfo> _efis)
        {
            // A null list throws, while an empty list only clears the switch flag and changes no
            // data.
            if (_efis == null)
            {
                throw new ArgumentNullException("_efis", "interner Fehler in VorsorgeInfoOF: SetWert muss eine gültige EFI-Liste erhalten!");
            }

            // Reset first so the flag reflects only this posting and a press from an earlier
            // posting is forgotten.
            ModulWechselnZuFirma = false;

            // Matches the tree built in GetTabErfassungsfeld: the top level is the heading, the
            // middle level is the module header, and the lower level holds groups such as
            // Bankverbindung and GruppeButtonZeile.
            foreach (BT_ErfassungsfeldInfo obereGruppe in _efis)
            {
                foreach (BT_ErfassungsfeldInfo mittlereGruppe in obereGruppe.KindInfos)
                {
                    foreach (BT_ErfassungsfeldInfo untereGruppe in mittlereGruppe.KindInfos)
                    {
                        // Every lower-level entry goes to SetWertPerson whatever its key; the key
                        // checks below add extra handling for some entries.
                        SetWertPerson(untereGruppe, KundeAlsPerson, null);

                        // Contains rather than equality, so every key that includes this text is
                        // matched.
                        if (untereGruppe.Schluessel.Contains("WeitererStaatderSteueransaessigkeit"))
                        {
                            SetWertWeitererStaatDerSteueransaessigkeit(untereGruppe, KundeAlsPerson, TechnischeDaten);
                        }

                        if (untereGruppe.Schluessel == "Berechtigter")
                        {
                            SetWertTAA(untereGruppe, TAA);
                        }

                        if (untereGruppe.Schluessel == "Bankverbindung")
                        {
                            foreach (BT_ErfassungsfeldInfo efiZeile1 in untereGruppe.KindInfos)
                            {
                                // Each bank row, and each child of the ZeileBLZInstitut and
                                // ZeileIBAN rows, is written into the customer's main account,
                                // which is looked up again on every call; children of any other
                                // row are not visited.
                                SetWertBankverbindungObj(efiZeile1, KundeAlsPerson.GetBankverbindung(BT_ST_TypDerBankverbindung.Hauptbankverbindung));
                                if (efiZeile1.Schluessel == "ZeileBLZInstitut")
                                {
                                    foreach (BT_ErfassungsfeldInfo efiZeile2 in efiZeile1.KindInfos)
                                    {
                                        SetWertBankverbindungObj(efiZeile2, KundeAlsPerson.GetBankverbindung(BT_ST_TypDerBankverbindung.Hauptbankverbindung));
                                    }
                                }

                                if (efiZeile1.Schluessel == "ZeileIBAN")
                                {
                                    foreach (BT_ErfassungsfeldInfo efiZeile2 in efiZeile1.KindInfos)
                                    {
                                        SetWertBankverbindungObj(efiZeile2, KundeAlsPerson.GetBankverbindung(BT_ST_TypDerBankverbindung.Hauptbankverbindung));
                                    }
                                }
                            }
                        }
                        
                        // The button counts as pressed when it is posted without the mark
                        // that its setter is not to be called (an unchanged button).
                        if (untereGruppe.Schluessel == "GruppeButtonZeile")
                        {
                            foreach (BT_ErfassungsfeldInfo mittlereGruppe2 in untereGruppe.KindInfos)
                            {
                                // One matching button is enough to set the flag, and nothing in
                                // the loop sets it back.
                                if (mittlereGruppe2.Schluessel == "ButtonZuFirmaWechseln" && !mittlereGruppe2.IstSetterNichtAufrufen())
                                {
                                    ModulWechselnZuFirma = true;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
