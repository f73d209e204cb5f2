/*
 * Builds and processes the input screen of a quick health pre-check for a health-insurance
 * application. It lays out person, insurance-type and tariff checkbox groups, writes the user's
 * entries back into the health product as tariffs, and starts the risk check and its printed
 * output. GetTabErfassungsfeld assembles the field tree, and its checkboxes are bound to the
 * product through GetWertProduktObj and SetWertProduktObj. SetWert later walks the submitted tree,
 * descending into groups, tables and rows, and turns each key into adding or removing a tariff.
 * Two instance flags carry state between calls: whether "ButtonPruefen" was submitted, and whether
 * a Hessen insurance type was chosen. Question-catalogue fields and the health check itself go to
 * BT_BLAntragKrankenOF or BT_BLAntragKranken, and this class then takes back their Daten.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenOF;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.HostGesundheitspruefung
{
    public class BT_KVVoranfrage : BT_KrankenOF
    {
        /// <summary>
        /// Key prefixes that mark a field as a container whose children SetWert must also process.
        /// Matching is by prefix, so "zeile" also covers "zeile1" and "zeile2", "Tabelle" covers
        /// the table key "TabelleStationaer" made by ErzeugeTabelle, and "GruppeVollversicherung"
        /// already covers "GruppeVollversicherungAN". A group key added elsewhere without a
        /// matching prefix would have its children skipped by SetWert.
        /// </summary>
        private static readonly string[] GruppenSchluessel = {
                                                                "AngebotAngebotPlus",
                                                                "GruppeButtonZeile",
                                                                "ExpanderModulUeberschrift",
                                                                "zeile",
                                                                "Tabelle",
                                                                "Gesundheit",
                                                                "GruppeAntragGesundheit",
                                                                "GruppeVN",
                                                                "GruppeKrankenTagegeld",
                                                                "GruppeStationaer",
                                                                "GruppePflegeversicherung",
                                                                "GruppeVollversicherung",
                                                                "GruppeVollversicherungAN",
                                                                "GruppeZusatzversicherung",
                                                            };

        public static bool IsGruppenSchluesselEfi(BT_ErfassungsfeldInfo efi)
        {
            // Null gives false. Otherwise the field is a container if its key starts with any
            // listed prefix. The key is read with StartsWith, so the field is expected to carry a
            // non-null Schluessel.
            return efi != null && (GruppenSchluessel.Any(item => efi.Schluessel.StartsWith(item)));
        }

        /// <summary>
        /// Holds whether the last top-level list passed to SetWert contained the "ButtonPruefen"
        /// field. RisikoPruefung and ErzeugeBildschirmausgabe run the health check only while it is
        /// true and otherwise return no check output.
        /// </summary>
        private bool _pruefenButtonGedrueckt;
        /// <summary>
        /// Set in SetWertProdukt from the insurance-type text. GetWertProdukt then reports
        /// "Beihilfe Hessen", and GetSchnellpruefungErfassungsfelder picks BeihilfeHessenGruppe
        /// over BeihilfeGruppe. The value stays until another "Versicherungsart" entry with a
        /// product reaches SetWertProdukt.
        /// </summary>
        private bool _isHessen;

        #region SetWert

        /// <summary>
        ///   Nimmt eine Liste von Erfassungselementen entgegen und aktualisiert damit den übergebenen BiPRO-Datencontainer
        /// </summary>
        /// <remarks>
        ///   Nach 'Besondere Überlegungen beim Einfügen der Komfort-Tagegeldtarife', Seite 23
        /// </remarks>
        /// <param name = "efis">Gesetzte Erfassungsfelder</param>
        public override void SetWert(List<BT_ErfassungsfeldInfo> efis)
        {
            // A null or empty list returns at once and leaves the product and both flags
            // unchanged, including the check-button flag from the previous call.
            if (efis == null || efis.Count < 1)
            {
                return;
            }

            // Only whether a field was found matters here; the field itself is not used further.
            BT_ErfassungsfeldInfo efi = BT_DMSchnittstelleErweiterungen.SucheEfiMitAktualisiertenKindInfos(efis, "ButtonPruefen");
            // The flag is recomputed on every SetWert call. The recursive calls for group children
            // restore it afterwards, so the outermost list decides its value.
            _pruefenButtonGedrueckt = efi != null;

            // The customer's product is fetched once and shared by every case in the loop. The
            // recursive calls for child lists fetch their own.
            var kp = HoleKrankenProdukt(getKunde());

            foreach (BT_ErfassungsfeldInfo structEfi in efis)
            {
                bool weiterleitetungNoetigAnAntragsoberflaeche = false;
                BT_ErfassungsfeldInfo tmpEfi = structEfi;
                // Links the field with its children before it is used. The "Fragenkomplex"
                // forwarding at the end of the loop reads tmpEfi.ElternInfo.
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(structEfi);
                // Containers are handled depth-first: their children are written before the
                // container's own key reaches the switch. The flag is saved and restored around
                // the call. For example, a group holding no "ButtonPruefen" child would otherwise
                // reset a true value found in the outer list to false.
                if (IsGruppenSchluesselEfi(structEfi))
                {
                    bool gedrueckt = _pruefenButtonGedrueckt;
                    SetWert(structEfi.KindInfos);
                    _pruefenButtonGedrueckt = gedrueckt;
                }

                // Keys with no case here fall to default, where only keys containing
                // "Fragenkomplex" cause any action. "Nix" fields, group keys and unknown keys are
                // passed over.
                switch (structEfi.Schluessel)
                {
                    case "Geburtsdatum":
                        // A null date is passed on as the empty string, because ToString on an
                        // empty Nullable<DateTime> returns "".
                        DateTime? geTmp = structEfi.WertDatum();
                        getKunde().SetGeburtsdatum(geTmp.ToString());
                        break;
                    case "Geschlecht":
                        var gGeschlecht = structEfi.WertText();
                        SetGeschlechtFuerPerson(gGeschlecht, getKunde());
                        break;
                    case "Versicherungsart":

                        // SetWertProdukt updates the Hessen flag first and hands the value to the
                        // base class. The comparison below needs the exact text "Beihilfe", so a
                        // text such as "Beihilfe Hessen" sets the flag but does not add the two
                        // tariffs.
                        SetWertProdukt(structEfi, kp);

                        if (structEfi.WertText() == "Beihilfe")
                        {
                            // setze is true here. If the tariff is already present,
                            // SetzeOderLoescheTarif keeps it (see there), so choosing "Beihilfe"
                            // a second time leaves both tariffs in place.
                            SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.BAESt8H, true);
                            SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.BAK, true);

                            // Marks both tariffs as set for the insured person. GetWertProdukt
                            // reads this mark for BAESt8H when it answers the "BeihilfeTarif"
                            // checkbox, so that checkbox shows no value until "Beihilfe" has been
                            // chosen here.
                            var versPerson = kp.GetVersichertePerson(PartnerListe);
                            SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.BAESt8H, versPerson);
                            SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.BAK, versPerson);
                        }
                        break;
                    case "TOP3plus":
                        // Checkbox cases pass the nullable checkbox value straight through. True
                        // adds a missing tariff. False or null removes a tariff that is present.
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.TOP3PLUS, structEfi.WertBool());
                        break;
                    case "TOP6plus":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.TOP6PLUS, structEfi.WertBool());
                        break;
                    case "HAT":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.HAT6, structEfi.WertBool());
                        break;
                    case "ZZ20":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.ZZ20, structEfi.WertBool());
                        break;
                    case "BeihilfeTarif30":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.BAK30, structEfi.WertBool());
                        break;
                    case "BeihilfeTarif35":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.BAK35, structEfi.WertBool());
                        break;
                    case "BeihilfeTarif40":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.BAK40, structEfi.WertBool());
                        break;
                    case "BeihilfeTarif45":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.BAK45, structEfi.WertBool());
                        break;
                    case "BeihilfeTarif50":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.BAK50, structEfi.WertBool());
                        break;
                    case "BeihilfeErgaenzung":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.BAE, structEfi.WertBool());
                        break;
                    case "BeihilfeStationaer":
                        // One checkbox drives two stationary tariffs, which are added or removed
                        // together.
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.BASt1E, structEfi.WertBool());
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.BASt2E, structEfi.WertBool());
                        break;
                    case "S1CheckBox":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.S1, structEfi.WertBool());
                        break;
                    case "S2CheckBox":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.S2, structEfi.WertBool());
                        break;
                    case "SG1CheckBox":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.SG1, structEfi.WertBool());
                        break;
                    case "SG2CheckBox":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.SG2, structEfi.WertBool());
                        break;
                    case "KHTJNCheckBox":
                        // 20 is the daily-benefit amount. SetzeOderLoescheTarif applies it only
                        // when the tariff counts as Tagegeld and is being newly added, so an
                        // existing amount is not overwritten.
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.KHT, structEfi.WertBool(), 20);
                        break;
                    case "PtsJNCheckBox":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.PTS, structEfi.WertBool(), 20);
                        break;
                    case "PtfJNCheckBox":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.PTF, structEfi.WertBool(), 20);
                        break;
                    case "PEGCheckBox":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.PEG, structEfi.WertBool());
                        break;
                    case "AMEDCheckBox":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.AMED, structEfi.WertBool());
                        break;
                    case "SUHCheckBox":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.SUH, structEfi.WertBool());
                        break;
                    case "VORSCheckBox":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.VORS, structEfi.WertBool());
                        break;
                    case "ZEP80CheckBox":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.ZEP80, structEfi.WertBool());
                        break;
                    case "ZRCheckBox":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.ZR, structEfi.WertBool());
                        break;
                    case "ZVCheckBox":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.ZV, structEfi.WertBool());
                        break;
                    case "ZusatzOptVoll":
                        SetzeOderLoescheTarif(kp, BT_Tarif.KV_TARIFE.OPT, structEfi.WertBool());
                        break;

                    //Krankentagegeld
                    case "TA6CheckBox":
                    // These daily-benefit keys are resolved in SetWertProdukt, which maps each of
                    // them to its own TA or TS tariff with an amount of 20.
                    case "KrankenTagegeld2SelbststaendigeJN":
                    case "KrankenTagegeld3SelbststaendigeJN":
                    case "KrankenTagegeld4SelbststaendigeJN":
                    case "KrankenTagegeld6SelbststaendigeJN":
                        {
                            SetWertProdukt(structEfi, kp);
                        }
                        break;
                    default:
                        // Keys containing "Fragenkomplex" belong to the application module's
                        // question catalogue and are forwarded below.
                        weiterleitetungNoetigAnAntragsoberflaeche = structEfi.Schluessel.Contains("Fragenkomplex");
                        break;
                }
                if (weiterleitetungNoetigAnAntragsoberflaeche)
                {
                    // A new application module is built on the current Daten and receives the
                    // field's parent in a one-element list. Its resulting Daten replace this
                    // object's Daten, so later fields in the loop work on the updated data.
                    var boXa = new BT_BLAntragKrankenOF(Daten, AktuellerBenutzer);
                    boXa.SetWert(new List<BT_ErfassungsfeldInfo> { tmpEfi.ElternInfo });
                    Daten = boXa.Daten;
                }
            }
        }

        /// <summary>
        ///   Aktualisiert die Eigenschaften des Krankenkassenprodukts anhand der Angaben eines Erfassungselements.
        /// </summary>
        /// <param name = "efi">Erfassungselement, dessen Angaben relevant sind</param>
        /// <param name = "kprodukt">Krankenkassen-Antrag</param>
        public override void SetWertProdukt(BT_ErfassungsfeldInfo efi, BT_KrankenProdukt kprodukt)
        {
            string schluessel = efi.Schluessel;

            // Tables and rows that reach this method are unpacked through SetWert. Their key then
            // still reaches the switch below, and because it matches no case it also goes to the
            // base class.
            if (schluessel.StartsWith("zeile") || schluessel.StartsWith("Tabelle"))
            {
                SetWert(efi.KindInfos);

            }

            switch (schluessel)
            {
                //Krankentagegeld
                case "TA6CheckBox":
                    // Each daily-benefit checkbox maps to exactly one tariff with amount 20. See
                    // SetzeOderLoescheTarif for when the amount is applied.
                    SetzeOderLoescheTarif(kprodukt, BT_Tarif.KV_TARIFE.TA6, efi.WertBool(), 20);
                    break;
                case "KrankenTagegeld2SelbststaendigeJN":
                    SetzeOderLoescheTarif(kprodukt, BT_Tarif.KV_TARIFE.TS2, efi.WertBool(), 20);
                    break;
                case "KrankenTagegeld3SelbststaendigeJN":
                    SetzeOderLoescheTarif(kprodukt, BT_Tarif.KV_TARIFE.TS3, efi.WertBool(), 20);
                    break;
                case "KrankenTagegeld4SelbststaendigeJN":
                    SetzeOderLoescheTarif(kprodukt, BT_Tarif.KV_TARIFE.TS4, efi.WertBool(), 20);
                    break;
                case "KrankenTagegeld6SelbststaendigeJN":
                    SetzeOderLoescheTarif(kprodukt, BT_Tarif.KV_TARIFE.TS6, efi.WertBool(), 20);
                    break;
                case "Versicherungsart":
                    // With no product, the Hessen flag and the base class are both left untouched.
                    if (kprodukt == null) break;
                    // Uses Contains rather than equality. Any text containing "Hessen" sets the
                    // flag, and any other insurance type clears it.
                    _isHessen = efi.WertText().Contains("Hessen");
                    base.SetWertProdukt(efi, kprodukt);
                    break;
                default:
                    base.SetWertProdukt(efi, kprodukt);
                    break;
            }
        }

        public void SetWertProduktObj(BT_ErfassungsfeldInfo erfassungInfo, object krankenProdukt)
        {
            // Adapter with the object-typed signature that AddTo expects as a setter. A value that
            // is not a BT_KrankenProdukt becomes null through the as-cast and reaches
            // SetWertProdukt as null.
            this.SetWertProdukt(erfassungInfo, krankenProdukt as BT_KrankenProdukt);
        }

        /// <summary>
        /// Adds the tariff when setze is true and the tariff is absent. If the tariff is present,
        /// it is removed unless setze is true, so false and null take it off.
        /// When setze is true and the tariff is absent, nothing happens unless it is added. tg is
        /// used only for newly added Tagegeld tariffs.
        /// </summary>
        private static void SetzeOderLoescheTarif(BT_KrankenProdukt kprodukt, BT_Tarif.KV_TARIFE kvTarif, bool? setze, int tg = 0)
        {
            // This tariff object only turns the enum into its ID and answers IstTagegeld. It is
            // not itself attached to the product; only its TarifID is passed on.
            BT_Tarif tar = new BT_Tarif { TarifID = kvTarif.ToString() };
            bool hat = kprodukt.HatTarif(tar.TarifID);

            // Worked cases: setze true with the tariff absent adds it, plus the amount if it is
            // Tagegeld. Setze true with the tariff present changes nothing. False or null with the
            // tariff present removes it. False or null with the tariff absent does nothing.
            if (setze == true && !hat)
            {
                kprodukt.SetzeOderLoescheTarif(tar.TarifID, true);

                if (tar.IstTagegeld())
                {
                    kprodukt.SetzeOderLoescheTagegeld(tg, tar.TarifID);
                }
            }
            else if (hat && setze != true)
            {
                kprodukt.SetzeOderLoescheTarif(tar.TarifID, false);
            }
        }

        #endregion

        #region Workflow

        /// <summary>
        ///   Liefert einen Überblick über die Bildschirmmasken des Moduls in der korrekten Reihenfolge
        /// </summary>
        /// <returns>Liste von WorkFlowSchrittDaten</returns>
        public override List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            // A single workflow step. Its EfiName "Gesundheit" is the one key that
            // GetTabErfassungsfeld accepts.
            return new List<WorkFlowSchrittDaten>
                       {
                           new WorkFlowSchrittDaten
                               {
                                   DisplayName = "Schnellprüfung" 
                                   , EfiName = "Gesundheit"
                                   , WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite
                                   , IstVoreinstellungsSeite = false
                               }
                       };
        }

        /// <summary>
        ///   Liefert Erfassungsfelder für einen zu erzeugenden Tab
        /// </summary>
        /// <param name = "tabSchluessel">
        ///   Name des gewünschten Tabs (Schlüssel des Erfassungsfelds)
        /// </param>
        /// <param name = "pruefen">True, falls geprüft wurde</param>
        /// <returns>Gibt eine Liste von neuen Erfassungsfeldern zurück. Falls erst keine Felder vorhanden waren, ist es die einzige Information, die von diesem Modul her kommt. Optional kann schon eine Vorbelegung implementiert werden</returns>
        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string tabSchluessel, bool pruefen)
        {
            try
            {
                switch (tabSchluessel)
                {
                    case "Gesundheit":
                        // The field list is built twice: once to pass to EfiXml with Daten, and
                        // once for the returned tab. Side effects of building it therefore run
                        // twice per call, such as clearing Berufstaetigkeit, adding a missing
                        // Antragspruefung, creating a product or calling Berechne.
                        BT_BasisOF.EfiXml(GetSchnellpruefungErfassungsfelder(), Daten);
                        return new BT_ErfassungsfeldInfo { Schluessel = tabSchluessel, AnzeigeText = "Schnellpruefung", KindInfos = GetSchnellpruefungErfassungsfelder() };
                    default:
                        // Any other key throws. The catch below logs the error and rethrows it
                        // with its original stack.
                        throw new Exception("Fehler in GetTabErfassungsfeld: Schlüssel " + tabSchluessel + "nicht bekannt.");
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Modul, ex);
                throw;
            }
        }

        /// <summary>
        /// Liefert die Erfassungsfelder für die Schnellprüfung
        /// </summary>
        /// <returns>Liste von Erfassungsfeldern</returns>
        private List<BT_ErfassungsfeldInfo> GetSchnellpruefungErfassungsfelder()
        {
            // Layout of the result: result[0] is the module's health-field group, with the extra
            // groups inserted at its front. A developer button row may follow it. If anything
            // fails, a hint group is appended instead of an exception being raised.
            var result = new List<BT_ErfassungsfeldInfo>();

            try
            {
                //Hole die Person Kunde
                var personKunde = getKunde();

                // The occupation is cleared on the customer before SetPersonen writes the person
                // back into Daten.
                personKunde.Berufstaetigkeit = null;
                Daten.SetPersonen(personKunde, null, null);

                var boGM = new BT_BLAntragKrankenOF(Daten, AktuellerBenutzer);

                try
                {
                    // Everything below indexes result[0] and its last child's KindInfos, so the
                    // module must return at least one group shaped that way. Otherwise the inner
                    // catch replaces the error with a generic message.
                    result.AddRange(boGM.GetGesundheitErfassungsfelder(true, false));
                    //Das Antragsmodul dieser Anwendung bringt die zusätzlichen Antragspruefungen nicht mit, daher müssen sie dort nachgefüllt werden
                    var antragspruefung = BT_BLAntragKranken.SucheAntragspruefung(Daten as BT_Antrag, BT_ST_ArtAntragspruefung.Gesundheit);
                    if (antragspruefung == null)
                    {
                        antragspruefung = new BT_Antragspruefung { ArtID = BT_ST_ArtAntragspruefung.Gesundheit };
                        ((BT_Antrag)Daten).ZusaetzlicheAntragsdaten.Add(antragspruefung);
                    }

                    // Print-preview button, inserted at the front of the children of result[0]'s
                    // last child in both branches below.
                    var efiDruckKnopf = BT_ErfassungsfeldFabrik.InfoBool("ButtonDrucken", "Vorschau");
                    efiDruckKnopf.Typ = BT_Typ.ButtonDrucken;
                    efiDruckKnopf.Wert = false;
                    efiDruckKnopf.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);

                    // The two branches differ only in the Berechne(true) call. It runs when a
                    // first result text exists, the check count is not 998 and the count equals
                    // 999. Afterwards boGM.Daten is pointed at the recomputed Daten, so the
                    // assignment that follows keeps the recomputed data.
                    if (antragspruefung.Pruefergebnis != null && antragspruefung.Pruefergebnis.Count > 0 && antragspruefung.Pruefergebnis[0].Ergebnistext != null && antragspruefung.AnzahlPruefungen != 998)
                    {
                        if (antragspruefung.AnzahlPruefungen == 999)
                        {
                            //es scheint nötig, die Antragsprüfung nochmal anzustoßen, denn der Pfüfbaustein wird über der PDF nicht aufgezeichnet.
                            Berechne(true);
                            boGM.Daten = Daten;
                        }
                        result[0].KindInfos[result[0].KindInfos.Count - 1].KindInfos.Insert(0, efiDruckKnopf);
                    }
                    else
                    {
                        result[0].KindInfos[result[0].KindInfos.Count - 1].KindInfos.Insert(0, efiDruckKnopf);
                    }

                    // Takes over any data the application module changed while it produced the
                    // fields.
                    Daten = boGM.Daten;

                    //Product prüfen
                    var prod = getKunde();
                    // Sets up a product the same way ErzeugeKrankenProduktFuerPerson does, for a
                    // customer found without one, so that the tariff groups below have a product
                    // to bind to.
                    var kp = HoleKrankenProdukt(prod.PartnerID);
                    if (kp == null)
                    {
                        kp = new BT_KrankenProdukt();
                        kp.VersichertePerson.Add(new BT_VersichertePerson { PartnerID = prod.PartnerID });

                        kp.Elementarprodukt.Add(new BT_Tarif { ID = Guid.NewGuid().ToString() });
                        kp.ID = Guid.NewGuid().ToString();
                        kp.Sparte = BT_ST_Sparte.Krankenversicherung_020;
                        kp.Versicherungsunternehmen = new BT_Versicherungsunternehmen { Konzerngesellschaft = BT_ST_Konzerngesellschaft.EVRADORKrankenversicherung_NKV };

                        var verkaufsprodukt = TAA.Verkaufsprodukt.FirstOrDefault();
                        if (verkaufsprodukt == null)
                        {
                            verkaufsprodukt = new BT_Verkaufsprodukt { ID = Guid.NewGuid().ToString() };
                            TAA.Verkaufsprodukt.Add(verkaufsprodukt);
                            kp.SetBeginn(BT_AllgemeineFunktionen.NaechsterMonatsErster());
                        }
                        else
                        {
                            kp.SetBeginn(verkaufsprodukt.Beginn_DateTime);
                        }

                        kp.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.keine;
                        verkaufsprodukt.Produkt.Add(kp);
                    }

                    // Header of the tariff part. It is inserted at index 0 before the other
                    // groups, so every later index-0 insert lands above it.
                    var gr = BT_ErfassungsfeldFabrik.InfoOberpunkt("Schnellpruefung", "");
                    gr.AddKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
                    gr.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
                    gr.DatenPaare = null;

                    #region Schnellpruefung Button des Basismoduls entfernen und direkt im RisikoPruefbaustein

                    // Within the "GruppeAntragGesundheit" child, a second print button is added to
                    // the first grandchild whose key contains "Button". The break stops the search
                    // after that one.
                    foreach (BT_ErfassungsfeldInfo structEfi in result[0].KindInfos)
                    {
                        switch (structEfi.Schluessel)
                        {
                            case "GruppeAntragGesundheit":
                                foreach (var e in structEfi.KindInfos)
                                {
                                    if (e.Schluessel.Contains("Button"))
                                    {
                                        efiDruckKnopf = BT_ErfassungsfeldFabrik.InfoBool("ButtonDrucken", "Vorschau");
                                        efiDruckKnopf.Typ = BT_Typ.ButtonDrucken;
                                        efiDruckKnopf.Wert = false;
                                        efiDruckKnopf.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);

                                        e.Add(efiDruckKnopf);
                                        break;
                                    }
                                }
                                break;
                        }
                    }
                    #endregion

                    //Oberpunkte
                    result[0].KindInfos.Insert(0, gr);

                    var leereEfi = new BT_ErfassungsfeldInfo(null) { Schluessel = "leerzeile", Kennzeichen = BT_Kennzeichen.KeineLinie };

                    var groupGesamtvertrag = BT_KrankenEfiFactory.GruppeGesamtvertragEfi;
                    groupGesamtvertrag.AddKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
                    groupGesamtvertrag.AddKennzeichen(BT_Kennzeichen.KeineLinie);
                    groupGesamtvertrag.DatenPaare = null;

                    var versicherungsartEfi = Versicherungsartefi();

                    // The insurance type is derived from the customer's product. Null inserts no
                    // tariff groups at all.
                    var arttarif = BT_VersicherungsartInfo.Create(HoleKrankenProdukt(personKunde));

                    if (arttarif != null)
                    {
                        // Every Insert(0, …) pushes the earlier entries down, so groups appear in
                        // reverse order of insertion. Trace for Vollversicherung: the final order
                        // from the top is customer group, insurance type, Vollversicherung,
                        // Krankentagegeld, stationary, Pflege, then the Schnellpruefung header and
                        // the module's own children.
                        result[0].KindInfos.Insert(0, PflegeGruppe(kp));
                        if (arttarif == BT_VersicherungsartInfo.Vollversicherung)
                        {
                            result[0].KindInfos.Insert(0, VollversicherungStationaerGruppe(kp));
                            result[0].KindInfos.Insert(0, KrankentagegeldGruppe(personKunde, kp));
                            result[0].KindInfos.Insert(0, VollversicherungGruppe(kp));
                        }
                        if (arttarif == BT_VersicherungsartInfo.Zusatzversicherung)
                        {
                            result[0].KindInfos.Insert(0, ZusatzStationaerGruppe(kp));
                            result[0].KindInfos.Insert(0, KrankentagegeldGruppe(personKunde, kp));
                            result[0].KindInfos.Insert(0, ZusatzversicherungGruppe(personKunde, kp));
                        }
                        // Beihilfe uses the Hessen flag to choose between the table with the
                        // BAK30H to BAK50H variants and the plain one. Both choices add the same
                        // stationary group.
                        if ((arttarif == BT_VersicherungsartInfo.Beihilfeversicherung) && !_isHessen)
                        {
                            result[0].KindInfos.Insert(0, BeihilfeStationaerGruppe(kp));
                            result[0].KindInfos.Insert(0, BeihilfeGruppe(kp, result));
                        }
                        if ((arttarif == BT_VersicherungsartInfo.Beihilfeversicherung) && _isHessen)
                        {
                            result[0].KindInfos.Insert(0, BeihilfeStationaerGruppe(kp));
                            result[0].KindInfos.Insert(0, BeihilfeHessenGruppe(kp, result));
                        }
                    }

                    //Gruppen einsortieren

                    versicherungsartEfi.AddTo(groupGesamtvertrag, kp, GetWertProduktObj, this.SetWertProduktObj);
                    // The insurance-type selector is also placed directly in result[0], above the
                    // tariff groups it controls.
                    result[0].KindInfos.Insert(0, versicherungsartEfi);

                    var gruppeKunde = BT_KrankenEfiFactory.GruppeKundeEfi;
                    gruppeKunde.AnzeigeText = "Versicherte Person";
                    gruppeKunde.AddKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
                    gruppeKunde.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);

                    var geBdEfi = BT_KrankenEfiFactory.GeburtsdatumEfi(personKunde, AktuellerBenutzer);

                    // The birth date defaults to 30 years and 2 months before today.
                    geBdEfi.StandardWert = DateTime.Today.AddYears(-30).AddMonths(-2);
                    geBdEfi.UpdateNoetig = true;
                    geBdEfi.AddTo(gruppeKunde, personKunde, GetWertPersonObj, this.SetWertPersonObj);

                    var geEfi = BT_KrankenEfiFactory.GeschlechtEfi;
                    // Gender defaults to unbestimmt.
                    geEfi.StandardWert = BT_ST_Geschlecht.unbestimmt.ToString();
                    geEfi.AddTo(gruppeKunde, personKunde, GetWertPersonObj, this.SetWertPersonObj);

                    // An empty separator line closes the customer group.
                    leereEfi.AddTo(gruppeKunde);
                    result[0].KindInfos.Insert(0, gruppeKunde);

                    // Clears the caption of the module's own group.
                    result[0].AnzeigeText = "";
                }
                catch (Exception)
                {
                    // Any failure above is replaced by a generic message, which the outer catch
                    // turns into a hint group. The original message and stack are not carried
                    // over.
                    throw new Exception("Fehler beim Abrufen der Felder für die Schnellprüfung.");
                }

                #region DEV

                // The developer row is built outside the inner try. It is appended as a separate
                // top-level entry after result[0], and only for users who hold the developer-view
                // right.
                var debugButtons = DebugButtons();
                if (debugButtons != null)
                {
                    result.Add(debugButtons);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // On failure the caller receives a hint group keyed "GruppeAntragGesundheit" that
                // carries the exception's message, instead of an exception.
                var gr = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAntragGesundheit", "Schnellprüfung");
                gr.AddKennzeichen(BT_Kennzeichen.HG5);
                gr.AddMeldung(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, message: ex.Message));
                result.Add(gr);
            }

            return result;
        }

        public object GetWertProduktObj(BT_ErfassungsfeldInfo erfassungsfeldInfo, object produkt)
        {
            // Object-typed getter paired with SetWertProduktObj. A value that is not a product
            // reaches GetWertProdukt as null.
            var temp = produkt as BT_KrankenProdukt;
            return GetWertProdukt(erfassungsfeldInfo, temp);
        }

        /// <summary>
        ///   Liefert den Wert des Elements mit dem gewünschten Schlüssel aus einem Produkt
        /// </summary>
        /// <param name = "erfassungInfo">
        ///   Erfassungselement
        /// </param>
        /// <param name = "produkt">
        ///   Produkt, das die Daten enthält
        /// </param>
        /// <returns>Wert des vorhandenen Elements, falls nicht vorhanden null</returns>
        public override object GetWertProdukt(BT_ErfassungsfeldInfo erfassungInfo, BT_KrankenProdukt produkt)
        {
            // The insured person is resolved before the switch, so the method needs a non-null
            // product even for keys that do not use the person.
            var person = produkt.GetVersichertePerson(this.PartnerListe);

            // Most keys return the product's Hat… test for the tariff that their checkbox controls
            // in SetWert. "Nix" and other unlisted keys go to the base class.
            switch (erfassungInfo.Schluessel)
            {
                case "TOP3plus":
                    return produkt.HatTop3Plus();
                case "TOP6plus":
                    return produkt.HatTop6Plus();
                case "HAT":
                    return produkt.HatHAT6();
                case "ZZ20":
                    return produkt.HatZZ20();
                case "BeihilfeTarif":
                    // "BeihilfeTarif" returns a value only after SetWert has marked BAESt8H as set
                    // for the person. Until then it returns null.
                    return this.GetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.BAESt8H, person) ? (object)produkt.HatBK30() : null;
                case "BeihilfeTarif30":
                    return produkt.HatBAK30H();
                case "BeihilfeTarif35":
                    return produkt.HatBAK35H();
                case "BeihilfeTarif40":
                    return produkt.HatBAK40H();
                case "BeihilfeTarif45":
                    return produkt.HatBAK45H();
                case "BeihilfeTarif50":
                    return produkt.HatBAK50H();
                case "BeihilfeErgaenzung":
                    return produkt.HatBE();
                case "BeihilfeStationaer":
                    return produkt.HatBS230();
                case "TA6CheckBox":
                    return produkt.HatTA6();
                case "KrankenTagegeld2SelbststaendigeJN":
                    return produkt.HatTS2();
                case "KrankenTagegeld3SelbststaendigeJN":
                    return produkt.HatTS3();
                case "KrankenTagegeld4SelbststaendigeJN":
                    return produkt.HatTS4();
                case "KrankenTagegeld6SelbststaendigeJN":
                    return produkt.HatTS6();
                case "S1CheckBox":
                    return produkt.HatS1();
                case "S2CheckBox":
                    return produkt.HatS2();
                case "KHTJNCheckBox":
                    return produkt.HatKHT();
                case "PEGCheckBox":
                    return produkt.HatPEG();
                case "AMEDCheckBox":
                    return produkt.HatAMED();
                case "SUHCheckBox":
                    return produkt.HatSUH();
                case "ZRCheckBox":
                    return produkt.HatZR();
                case "VORSCheckBox":
                    return produkt.HatVORS();
                case "ZEP80CheckBox":
                    return produkt.HatZEP80();
                case "ZVCheckBox":
                    return produkt.HatZV();
                case "SG1CheckBox":
                    return produkt.HatSG1();
                case "SG2CheckBox":
                    return produkt.HatSG2();
                case "ZusatzOptVoll":
                    return produkt.HatOPT();
                case "PtsJNCheckBox":
                    return produkt.HatPTS();
                case "PtfJNCheckBox":
                    return produkt.HatPTF1();
                case "Versicherungsart":
                    // The Hessen flag takes precedence over the product: once set, "Beihilfe
                    // Hessen" is reported whatever tariffs the product holds. Otherwise the type
                    // derived from the product is returned, or null if no type can be derived.
                    if (_isHessen)
                    {
                        return "Beihilfe Hessen";
                    }
                    var act = BT_VersicherungsartInfo.Create(produkt);
                    return act == null ? null : act.Schluessel;
                default:
                    return base.GetWertProdukt(erfassungInfo, produkt);
            }
        }

        #endregion

        #region Erfassungsfelder

        public BT_ErfassungsfeldInfo PflegeGruppe(BT_KrankenProdukt kprodukt)
        {
            // Pflege group: one table row with PTF, PTS and a "Nix" filler. ErzeugeTabelle
            // receives only an empty column heading, so the table has no heading row.
            var gruppePflegeversicherung = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppePflegeversicherung", "Pflegetagegeld");
            gruppePflegeversicherung.AddKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
            gruppePflegeversicherung.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);

            var tabelle = this.ErzeugeTabelle("Tarife", "Tabelle", new[] { "" });

            var zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile", "zeile");
            zeile.Typ = BT_Typ.TabelleZeile;
            PTFEfi().AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);
            PTSEfi().AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);
            Nixefi().AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            tabelle.Add(zeile);
            gruppePflegeversicherung.Add(tabelle);


            return gruppePflegeversicherung;

        }

        public BT_ErfassungsfeldInfo<bool?> VollversicherungStationaerGruppe(BT_KrankenProdukt kprodukt)
        {
            // Stationary group for Vollversicherung, with S1, S2 and KHT in one row. S2 is flagged
            // NachfrageErforderlich when the product holds BS or S1, and S1 when it holds S2. The
            // flags are added after AddTo, on the same field objects.
            var gruppeVollversicherungStationaer = GruppeStationaerEfi();
            gruppeVollversicherungStationaer.AnzeigeText = "Stationäre Zusatzversicherung";
            gruppeVollversicherungStationaer.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);

            var tabelle = this.ErzeugeTabelle("Tarife", "TabelleStationaer", new[] { "" });

            var zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile", "zeile");
            zeile.Typ = BT_Typ.TabelleZeile;

            var s1Efi = S1Efi();
            s1Efi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            var s2Efi = S2Efi();
            s2Efi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            if (kprodukt.HatBS())
            {
                s2Efi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }

            if (kprodukt.HatS1())
            {
                s2Efi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }

            if (kprodukt.HatS2())
            {
                s1Efi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }

            var khtJnEfi = KhtJNEfi();
            // This AddTo overload also passes the field's StandardWert, which KhtJNEfi sets to
            // false.
            khtJnEfi.AddTo(zeile, kprodukt,GetWertProduktObj, khtJnEfi.StandardWert, this.SetWertProduktObj);

            tabelle.Add(zeile);
            gruppeVollversicherungStationaer.Add(tabelle);

            return gruppeVollversicherungStationaer;
        }

        public BT_ErfassungsfeldInfo<bool?> KrankentagegeldGruppe(BT_Person personKunde, BT_KrankenProdukt kprodukt)
        {
            // Age is taken at the product's begin date when a product exists, and otherwise at the
            // first of next month.
            int? lebensalter = personKunde.Lebensalter(BT_AllgemeineFunktionen.NaechsterMonatsErster());

            if (kprodukt != null)
            {
                lebensalter = personKunde.Lebensalter(kprodukt.Beginn_DateTime);
            }

            var gruppeKrankentagegeld = GruppeKrankentagegeldEfi();
            var tabelle = this.ErzeugeTabelle("Tarife", "Tabelle", new[] { "" });

            var zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile", "zeile");
            zeile.Typ = BT_Typ.TabelleZeile;

            var tATmp = TA6Efi(true);
            // Example: a customer aged 15 at the begin date gets TA flagged NachfrageErforderlich.
            // An unknown age (null) leaves it unflagged.
            if (lebensalter != null && lebensalter < 16)
            {
                tATmp.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }

            tATmp.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);
            // The first row (TA, TS2, TS3) is built with zusatz true, which sets UpdateNoetig. The
            // second row (TS4, TS6, "Nix") is built without it.
            TS2Efi(true).AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);
            TS3Efi(true).AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            tabelle.Add(zeile);

            zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile1", "zeile1");
            zeile.Typ = BT_Typ.TabelleZeile;
            TS4Efi(false).AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);
            TS6Efi(false).AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);
            Nixefi().AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);
            tabelle.Add(zeile);

            gruppeKrankentagegeld.Add(tabelle);

            return gruppeKrankentagegeld;
        }

        public BT_ErfassungsfeldInfo VollversicherungGruppe(BT_KrankenProdukt kprodukt)
        {
            var gruppeVollversicherung = GruppeVollversEfi();
            var tabelle = this.ErzeugeTabelle("Tarife", "Tabelle", new[] { "" });
            
            var zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile", "zeile");
            zeile.Typ = BT_Typ.TabelleZeile;

            // TOP3plus, TOP6plus and HAT are flagged as a set: each gets NachfrageErforderlich
            // when the product holds either of the other two. Example: a product with only
            // TOP6plus flags TOP3plus and HAT but not TOP6plus.
            var top3PlusEfi = TOP3plusEfi();
            if (kprodukt.HatTop6Plus() || (kprodukt.HatHAT()))
            {
                top3PlusEfi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }
            top3PlusEfi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            var top6PlusEfi = TOP6plusEfi();
            if (kprodukt.HatTop3Plus() || (kprodukt.HatHAT()))
            {
                top6PlusEfi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }
            top6PlusEfi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            var HATEfi = HATefi();
            if (kprodukt.HatTop3Plus() || (kprodukt.HatTop6Plus()))
            {
                HATEfi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }
            HATEfi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            tabelle.Add(zeile);

            zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile1", "zeile1");
            zeile.Typ = BT_Typ.TabelleZeile;

            var zz20Efi = ZZ20Efi();
            zz20Efi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            var NixEfi = Nixefi();
            NixEfi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            NixEfi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            tabelle.Add(zeile);

            gruppeVollversicherung.Add(tabelle);

            return gruppeVollversicherung;

        }

        public BT_ErfassungsfeldInfo<bool?> BeihilfeStationaerGruppe(BT_KrankenProdukt kprodukt)
        {
            // Stationary group for Beihilfe: S2, flagged when the product holds BS, then KHT with
            // its default value and a "Nix" filler. Unlike the Vollversicherung variant, it has no
            // S1.
            var gruppeVollversicherungStationaer = GruppeStationaerEfi();
            gruppeVollversicherungStationaer.AnzeigeText = "Stationäre Zusatzversicherung";
            gruppeVollversicherungStationaer.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);

            var tabelle = this.ErzeugeTabelle("Tarife", "TabelleStationaer", new[] { "" });

            var zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile", "zeile");
            zeile.Typ = BT_Typ.TabelleZeile;

            var s2Efi = S2Efi();
            s2Efi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            if (kprodukt.HatBS())
            {
                s2Efi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }

            var khtJnEfi = KhtJNEfi();
            khtJnEfi.AddTo(zeile, kprodukt,GetWertProduktObj, khtJnEfi.StandardWert, this.SetWertProduktObj);

            Nixefi().AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            tabelle.Add(zeile);
            gruppeVollversicherungStationaer.Add(tabelle);

            return gruppeVollversicherungStationaer;
        }

        public BT_ErfassungsfeldInfo BeihilfeGruppe(BT_KrankenProdukt kprodukt, List<BT_ErfassungsfeldInfo> efis)
        {
            // One row with the Beihilfe checkbox, BS/BAS and BE/BAE. BS/BAS is flagged when the
            // product holds S2. The Beihilfe checkbox is flagged NachfrageErforderlich by BAKefi
            // itself, whatever the product holds.
            var gruppeBeihilfe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVollversicherungAN", "Beihilfeversicherung");
            gruppeBeihilfe.AddKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
            gruppeBeihilfe.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);

            var tabelle = ErzeugeTabelle("Tarife", "Tabelle", new[] { "" });

            var zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile", "zeile");
            zeile.Typ = BT_Typ.TabelleZeile;

            BAKefi().AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            var basEfi = BASefi();

            if (kprodukt.HatS2())
            {
                basEfi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }

            basEfi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            BAEefi().AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            tabelle.Add(zeile);
            gruppeBeihilfe.Add(tabelle);

            return gruppeBeihilfe;

        }

        public BT_ErfassungsfeldInfo BeihilfeHessenGruppe(BT_KrankenProdukt kprodukt, List<BT_ErfassungsfeldInfo> efis)
        {
            // Three rows: BAK30H to BAK40H, then BAK45H, BAK50H and a filler, then BS/BAS, BE/BAE
            // and a filler. Each BAK variant is flagged when the product has BAK but not that
            // variant. Example: a product with BAK and BAK35H flags 30H, 40H, 45H and 50H.
            var gruppeBeihilfe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVollversicherungAN", "Beihilfeversicherung Hessen");
            gruppeBeihilfe.AddKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
            gruppeBeihilfe.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);

            var tabelle = ErzeugeTabelle("Tarife", "Tabelle", new[] { "" });
            var zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile", "zeile");
            zeile.Typ = BT_Typ.TabelleZeile;

            var bak30Efi = BAK30efi();
            bak30Efi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);
            if (kprodukt.HatBAK() == true && kprodukt.HatBAK30H() == false)
            {
                bak30Efi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }

            var bak35Efi = BAK35efi();
            bak35Efi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);
            if (kprodukt.HatBAK() == true && kprodukt.HatBAK35H() == false)
            {
                bak35Efi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }

            var bak40Efi = BAK40efi();
            bak40Efi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);
            if (kprodukt.HatBAK() == true && kprodukt.HatBAK40H() == false)
            {
                bak40Efi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }

            tabelle.Add(zeile);

            zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile1", "zeile1");
            zeile.Typ = BT_Typ.TabelleZeile;

            var bak45Efi = BAK45efi();
            bak45Efi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);
            if (kprodukt.HatBAK() == true && kprodukt.HatBAK45H() == false)
            {
                bak45Efi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }

            var bak50Efi = BAK50efi();
            bak50Efi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);
            if (kprodukt.HatBAK() == true && kprodukt.HatBAK50H() == false)
            {
                bak50Efi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }

            var NixEfi = Nixefi();
            NixEfi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            tabelle.Add(zeile);

            zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile2", "zeile2");
            zeile.Typ = BT_Typ.TabelleZeile;

            var basEfi = BASefi();
            if (kprodukt.HatS2())
            {
                basEfi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }
            basEfi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            BAEefi().AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            NixEfi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            tabelle.Add(zeile);

            gruppeBeihilfe.Add(tabelle);

            return gruppeBeihilfe;
        }

        public BT_ErfassungsfeldInfo<bool?> ZusatzStationaerGruppe(BT_KrankenProdukt kprodukt)
        {
            // Supplementary stationary group. SG1 is flagged when SG2 is held, and SG2 when SG1 is
            // held. KHT is bound here without passing its default value.
            var gruppeVollversicherungStationaer = GruppeStationaerEfi();
            gruppeVollversicherungStationaer.AnzeigeText = "Stationäre Zusatzversicherung";
            gruppeVollversicherungStationaer.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);

            var tabelle = this.ErzeugeTabelle("Tarife", "TabelleStationaer", new[] { "" });

            var zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile", "zeile");
            zeile.Typ = BT_Typ.TabelleZeile;

            var sg1Efi = SG1Efi();
            if (kprodukt.HatSG2())
            {
                sg1Efi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }
            sg1Efi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            var sg2Efi = SG2Efi();
            if (kprodukt.HatSG1())
            {
                sg2Efi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }
            sg2Efi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            var khtJnEfi = KhtJNEfi();
            khtJnEfi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            zeile.AddTo(tabelle);
            tabelle.AddTo(gruppeVollversicherungStationaer);
            return gruppeVollversicherungStationaer;
        }

        public BT_ErfassungsfeldInfo ZusatzversicherungGruppe(BT_Person personKunde, BT_KrankenProdukt kprodukt)
        {
            // Age here is always taken at the first of next month, not at the product's begin date
            // as in KrankentagegeldGruppe.
            var lebensalter = personKunde.Lebensalter(BT_AllgemeineFunktionen.NaechsterMonatsErster());
            var gruppeZusatzversicherung = GruppeZusatzversEfi();
            var tabelle = this.ErzeugeTabelle("Tarife", "Tabelle", new[] { "" });

            var zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile", "zeile");
            zeile.Typ = BT_Typ.TabelleZeile;

            var pegEfi = PEGefi();
            // PEG conflicts with the ambulatory and dental tariffs. PEG is flagged when AMED, SUH,
            // ZEP80 or ZR is held, and AMED and SUH are flagged when PEG is held.
            if (kprodukt.HatAMED() || kprodukt.HatSUH() || kprodukt.HatZEP80() || kprodukt.HatZR())
            {
                pegEfi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }
            pegEfi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            var amedEfi = AMEDefi();
            if (kprodukt.HatPEG())
            {
                amedEfi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }
            amedEfi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            var suhEfi = SUHefi();
            if (kprodukt.HatPEG())
            {
                suhEfi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }
            suhEfi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            tabelle.Add(zeile);

            zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile1", "zeile1");
            zeile.Typ = BT_Typ.TabelleZeile;

            VORSefi().AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            // ZEP80 and ZR flag each other, and both are flagged when PEG is held.
            var zep80 = ZEP80efi();
            if (kprodukt.HatZR() || kprodukt.HatPEG())
            {
                zep80.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }
            zep80.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            var zr = ZRefi();
            if (kprodukt.HatZEP80() || kprodukt.HatPEG())
            {
                zr.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }
            zr.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            tabelle.Add(zeile);

            zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile2", "zeile2");
            zeile.Typ = BT_Typ.TabelleZeile;

            var zvEfi = ZVefi();
            // ZV stays selectable with an ambulatory tariff (AMED, SUH or VORS) at an age over 17,
            // or with PEG, ZEP80 or ZR. Otherwise it is flagged and the ZV tariff is removed from
            // the product while the screen is built. Example: VORS alone at age 17 removes ZV; the
            // same at 18 keeps it. A null age makes the comparison false.
            var zvMitAmbulant = (kprodukt.HatAMED() || kprodukt.HatSUH() || kprodukt.HatVORS()) && lebensalter > 17;
            if (!zvMitAmbulant && !kprodukt.HatPEG() && !kprodukt.HatZEP80() && !kprodukt.HatZR())
            {
                zvEfi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                kprodukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.ZV, false);
            }
            zvEfi.AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            OPTefi().AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            Nixefi().AddTo(zeile, kprodukt, GetWertProduktObj, this.SetWertProduktObj);

            zeile.AddTo(tabelle);
            tabelle.AddTo(gruppeZusatzversicherung);

            return gruppeZusatzversicherung;
        }

        /// <summary>
        /// Die Versicherungsart-Auswahlliste
        /// </summary>
        /// <returns>Reconfigurierte BT_VersicherungsartInfo</returns>
        public static BT_ErfassungsfeldInfo<string> Versicherungsartefi()
        {
            // The factory field's flags are replaced by KeineLinie through assignment rather than
            // AddKennzeichen, its data pairs are cleared, and it receives a selection list of four
            // insurance types.
            var versicherungsartEfi = BT_KrankenEfiFactory.VersicherungsArtEfi;
            versicherungsartEfi.Kennzeichen = BT_Kennzeichen.KeineLinie;
            versicherungsartEfi.DatenPaare = null;
            versicherungsartEfi.AuswahlListe = new List<BT_AuswahlEintrag<string>>
                                                       {
                                                           BT_VersicherungsartInfo.Vollversicherung,
                                                           BT_VersicherungsartInfo.Beihilfeversicherung,
                                                           BT_VersicherungsartInfo.BeihilfeversicherungHessen,
                                                           BT_VersicherungsartInfo.Zusatzversicherung
                                                       };

            return versicherungsartEfi;
        }


        /// <summary>
        ///   TS - Tagegeld für Selbtsständige
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> TS2Efi(bool zusatz = false)
        {
            // The key matches the TS2 case in SetWertProdukt and the HatTS2 test in
            // GetWertProdukt. Zusatz only decides whether UpdateNoetig is set.
            var tS2Efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("KrankenTagegeld2SelbststaendigeJN", BT_TagegeldSelbststInfo.Nach2Wochen.Text, true);
            tS2Efi.AnzeigeText = "TS2";

            if (zusatz == true)
            {
                tS2Efi.UpdateNoetig = true;
            }

            tS2Efi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return tS2Efi;
        }

        /// <summary>
        ///   TS - Tagegeld für Selbtsständige
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> TS3Efi(bool zusatz = false)
        {
            // Same pattern as TS2Efi for the three-week tariff TS3, under key
            // "KrankenTagegeld3SelbststaendigeJN".
            var tS2Efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("KrankenTagegeld3SelbststaendigeJN", BT_TagegeldSelbststInfo.Nach3Wochen.Text, true);
            tS2Efi.AnzeigeText = "TS3/TF3";

            if (zusatz == true)
            {
                tS2Efi.UpdateNoetig = true;
            }

            tS2Efi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return tS2Efi;
        }

        /// <summary>
        ///   TS - Tagegeld für Selbtsständige
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> TS4Efi(bool zusatz = false)
        {
            // Same pattern for TS4; KrankentagegeldGruppe calls it with zusatz false, so
            // UpdateNoetig stays unset there.
            var tS2Efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("KrankenTagegeld4SelbststaendigeJN", BT_TagegeldSelbststInfo.Nach4Wochen.Text, true);
            tS2Efi.AnzeigeText = "TS4";

            if (zusatz == true)
            {
                tS2Efi.UpdateNoetig = true;
            }

            tS2Efi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return tS2Efi;

        }

        /// <summary>
        ///   TS - Tagegeld für Selbtsständige
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> TS6Efi(bool zusatz = false)
        {
            // Same pattern for TS6; like TS4, it is placed in the second daily-benefit row without
            // UpdateNoetig.
            var tS2Efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("KrankenTagegeld6SelbststaendigeJN", BT_TagegeldSelbststInfo.Nach6Wochen.Text, true);
            tS2Efi.AnzeigeText = "TS6/TF6";

            if (zusatz == true)
            {
                tS2Efi.UpdateNoetig = true;
            }
            tS2Efi.AddKennzeichen(BT_Kennzeichen.KeineLinie);

            return tS2Efi;
        }

        /// <summary>
        ///   TA - Tagegeld für Arbeitnehmer
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> TA6Efi(bool zusatz = false)
        {
            // "TA6CheckBox" is read through HatTA6 and written as tariff TA6 with amount 20
            // through SetWertProdukt.
            var tA6Efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("TA6CheckBox", BT_TagegeldArbeiterInfo.Nach6Wochen.Text, true);
            tA6Efi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            if (zusatz == true)
            {
                tA6Efi.UpdateNoetig = true;
            }
            tA6Efi.AnzeigeText = "TA";

            return tA6Efi;
        }

        /// <summary>
        ///   BAK (Beihilfeergänzung für stationäre Krankenhausbehandlung für Aufwendungen über 8€)
        ///   (ehemals BK (Beihilfeergänzung für stationäre Krankenhausbehandlung I))
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> BAKefi()
        {
            // SetWert has no case for "BeihilfeTarif", so writes through the bound setter reach
            // the base class. Reading goes through the BAESt8H check in GetWertProdukt.
            var bakEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("BeihilfeTarif", "BK/BAK", true);
            bakEfi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            bakEfi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            return bakEfi;
        }

        /// <summary>
        ///   BAK30H (Beihilfeergänzung für gesonderte Unterbringung)
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> BAK30efi()
        {
            // Each BAKxxH checkbox maps to tariff BAKxx in SetWert and is read through HatBAKxxH
            // in GetWertProdukt. UpdateNoetig is set on each.
            var bak30Efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("BeihilfeTarif30", "BK/BAK30H", true);
            bak30Efi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            bak30Efi.UpdateNoetig = true;
            return bak30Efi;
        }

        /// <summary>
        ///   BAK35H (Beihilfeergänzung für gesonderte Unterbringung)
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> BAK35efi()
        {
            var bak35Efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("BeihilfeTarif35", "BK/BAK35H", true);
            bak35Efi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            bak35Efi.UpdateNoetig = true;
            return bak35Efi;
        }

        /// <summary>
        ///   BAK40H (Beihilfeergänzung für gesonderte Unterbringung)
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> BAK40efi()
        {
            var bak40Efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("BeihilfeTarif40", "BK/BAK40H", true);
            bak40Efi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            bak40Efi.UpdateNoetig = true;
            return bak40Efi;
        }

        /// <summary>
        ///   BAK45H (Beihilfeergänzung für gesonderte Unterbringung)
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> BAK45efi()
        {
            var bak45Efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("BeihilfeTarif45", "BK/BAK45H", true);
            bak45Efi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            bak45Efi.UpdateNoetig = true;
            return bak45Efi;
        }

        /// <summary>
        ///   BAK50H (Beihilfeergänzung für gesonderte Unterbringung)
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> BAK50efi()
        {
            var bak50Efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("BeihilfeTarif50", "BK/BAK50H", true);
            bak50Efi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            bak50Efi.UpdateNoetig = true;
            return bak50Efi;
        }

        /// <summary>
        ///   BAE (Beihilfeergänzung für ambulante und zahnärztliche Behandlung)
        ///   (ehemals BE (Beihilfeergänzung))
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> BAEefi()
        {
            // "BeihilfeErgaenzung" maps to tariff BAE in SetWert and is read through HatBE.
            var baeEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("BeihilfeErgaenzung", BT_TagegeldArbeiterInfo.Nach6Wochen.Text, true);
            baeEfi.AnzeigeText = "BE/BAE";
            baeEfi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return baeEfi;

        }

        /// <summary>
        ///   BA stationär
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> BASefi()
        {
            // "BeihilfeStationaer" adds or removes both BASt1E and BASt2E in SetWert, while
            // GetWertProdukt answers it with HatBS230.
            var bastEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("BeihilfeStationaer", BT_TagegeldArbeiterInfo.Nach6Wochen.Text, true);
            bastEfi.AnzeigeText = "BS/BAS";
            bastEfi.UpdateNoetig = true;
            bastEfi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return bastEfi;
        }
        /// <summary>
        ///   HAT (Hilfsmittel ambulant Plus )
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> HATefi()
        {
            // "HAT" maps to tariff HAT6 in SetWert and is read through HatHAT6.
            var hatefi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("HAT", BT_TagegeldArbeiterInfo.Nach6Wochen.Text, true);
            hatefi.AnzeigeText = "HAT";
            hatefi.UpdateNoetig = true;
            hatefi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return hatefi;
        }
        /// <summary>
        ///   TOP 3(+) (Tarif für Ober Patienten)
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> TOP3plusEfi()
        {
            // "TOP3plus" maps to tariff TOP3PLUS; it shares its flagging rule with TOP6plus and
            // HAT in VollversicherungGruppe.
            var top3Efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("TOP3plus", BT_TagegeldArbeiterInfo.Nach6Wochen.Text, true);
            top3Efi.AnzeigeText = "TOP3(+)";
            top3Efi.UpdateNoetig = true;
            top3Efi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return top3Efi;
        }
        /// <summary>
        ///   TOP6(+) (Tarif für Ober Patienten)
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> TOP6plusEfi()
        {
            var top6Efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("TOP6plus", BT_TagegeldArbeiterInfo.Nach6Wochen.Text, true);
            top6Efi.AnzeigeText = "TOP6(+)";
            top6Efi.UpdateNoetig = true;
            top6Efi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return top6Efi;
        }
        /// <summary>
        ///   ZZ20 (Zahntarif für den Ersatz von Zahnschmerzen)
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> ZZ20Efi()
        {
            // "ZZ20" maps to tariff ZZ20 in SetWert and is read through HatZZ20.
            var zz20Efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("ZZ20", BT_TagegeldArbeiterInfo.Nach6Wochen.Text, true);
            zz20Efi.AnzeigeText = "ZZ20";
            zz20Efi.UpdateNoetig = true;
            zz20Efi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return zz20Efi;
        }

        public static BT_ErfassungsfeldInfo<bool?> OPTefi()
        {
            // "ZusatzOptVoll" maps to tariff OPT in SetWert and is read through HatOPT.
            var optZusatzVollEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("ZusatzOptVoll", "", true);
            optZusatzVollEfi.AnzeigeText = "OPT";
            optZusatzVollEfi.UpdateNoetig = true;
            optZusatzVollEfi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return optZusatzVollEfi;
        }

        public static BT_ErfassungsfeldInfo<bool?> GruppeBeihilfeversEfi()
        {
            // The group keys built below start with GruppenSchluessel prefixes, so SetWert
            // descends into their children.
            return new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "GruppeVollversicherungAN",
                AnzeigeText = "Beihilfeversicherung",
                Kennzeichen = BT_Kennzeichen.KopfDuennerStrich | BT_Kennzeichen.KeineLinie | BT_Kennzeichen.AnzeigeFett
            };
        }

        public static BT_ErfassungsfeldInfo<bool?> GruppeZusatzversEfi()
        {
            return new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "GruppeZusatzversicherung",
                AnzeigeText = "Zusatzversicherung",
                Kennzeichen = BT_Kennzeichen.KopfDuennerStrich | BT_Kennzeichen.KeineLinie | BT_Kennzeichen.AnzeigeFett
            };
        }

        public static BT_ErfassungsfeldInfo<bool?> GruppeVollversEfi()
        {
            return new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "GruppeVollversicherung",
                AnzeigeText = "Vollversicherung",
                Kennzeichen = BT_Kennzeichen.KopfDuennerStrich | BT_Kennzeichen.KeineLinie | BT_Kennzeichen.AnzeigeFett
            };
        }

        public static BT_ErfassungsfeldInfo<bool?> GruppeKrankentagegeldEfi()
        {
            return new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "GruppeKrankenTagegeld",
                AnzeigeText = "Krankentagegeld",
                Kennzeichen = BT_Kennzeichen.KopfDuennerStrich | BT_Kennzeichen.KeineLinie | BT_Kennzeichen.AnzeigeFett
            };
        }

        public static BT_ErfassungsfeldInfo<bool?> GruppeStationaerEfi()
        {
            return new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "GruppeStationaer",
                AnzeigeText = "Stationär",
                Kennzeichen = BT_Kennzeichen.KopfDuennerStrich | BT_Kennzeichen.KeineLinie | BT_Kennzeichen.AnzeigeFett
            };
        }

        /// <summary>
        ///   Besondere Unterbringung im Krankenhaus I
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> S1Efi()
        {
            // S1, S2, SG1, SG2, KHT, PTF and PTS pass false as the factory's third argument,
            // whereas the other checkboxes in this class pass true.
            var s1CheckBoxEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("S1CheckBox", "S1", false);
            s1CheckBoxEfi.UpdateNoetig = true;
            s1CheckBoxEfi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return s1CheckBoxEfi;
        }

        /// <summary>
        ///   Besondere Unterbringung im Krankenhaus II
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> S2Efi()
        {
            var s2CheckBoxEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("S2CheckBox", "S2", false);
            s2CheckBoxEfi.UpdateNoetig = true;
            s2CheckBoxEfi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return s2CheckBoxEfi;
        }

        /// <summary>
        ///   Besondere Unterbringung im Krankenhaus I
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> SG1Efi()
        {
            var sg1CheckBoxEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("SG1CheckBox", "SG1", false);
            sg1CheckBoxEfi.UpdateNoetig = true;
            sg1CheckBoxEfi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return sg1CheckBoxEfi;
        }

        /// <summary>
        ///   Besondere Unterbringung im Krankenhaus I
        /// </summary>
        /// <returns>Konfigurierte BT_ErfassungsfeldInfo</returns>
        public static BT_ErfassungsfeldInfo<bool?> SG2Efi()
        {
            var sg2CheckBoxEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("SG2CheckBox", "SG2", false);
            sg2CheckBoxEfi.UpdateNoetig = true;
            sg2CheckBoxEfi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return sg2CheckBoxEfi;
        }

        /// <summary>
        ///   Krankenhaustagegeld
        /// </summary>
        /// <returns></returns>
        public static BT_ErfassungsfeldInfo<bool?> KhtJNEfi()
        {
            var khtJnCheckBoxEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("KHTJNCheckBox", "KHT", false);
            khtJnCheckBoxEfi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            // The default false is passed explicitly by the AddTo overload in the two stationary
            // groups that use it.
            khtJnCheckBoxEfi.StandardWert = false;
            return khtJnCheckBoxEfi;
        }

        /// <summary>
        /// PTFEfi des Teiltarifs PTF
        /// </summary>
        /// <returns></returns>
        public static BT_ErfassungsfeldInfo<bool?> PTFEfi()
        {
            // "PtfJNCheckBox" maps to tariff PTF with amount 20 and is read through HatPTF1.
            var ptfJnCheckBoxEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("PtfJNCheckBox", "PTF", false);
            ptfJnCheckBoxEfi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return ptfJnCheckBoxEfi;
        }

        /// <summary>
        /// PTSEfi des Teiltarifs PTS
        /// </summary>
        /// <returns></returns>
        public static BT_ErfassungsfeldInfo<bool?> PTSEfi()
        {
            // "PtsJNCheckBox" maps to tariff PTS with amount 20 and is read through HatPTS.
            var ptfJnCheckBoxEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("PtsJNCheckBox", "PTS", false);
            ptfJnCheckBoxEfi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return ptfJnCheckBoxEfi;
        }

        /// <summary>
        ///   Pflegetagegeld ergänzend
        /// </summary>
        /// <returns></returns>
        public static BT_ErfassungsfeldInfo<bool?> PEGefi()
        {
            // "PEGCheckBox" maps to tariff PEG; its presence drives the flags on AMED, SUH, ZEP80,
            // ZR and ZV in ZusatzversicherungGruppe.
            var pegCheckBoxEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("PEGCheckBox", "", true);
            pegCheckBoxEfi.AnzeigeText = "PEG";
            pegCheckBoxEfi.UpdateNoetig = true;
            pegCheckBoxEfi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return pegCheckBoxEfi;
        }

        /// <summary>
        ///   AMed
        /// </summary>
        /// <returns></returns>
        public static BT_ErfassungsfeldInfo<bool?> AMEDefi()
        {
            var amedCheckBoxEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("AMEDCheckBox", "", true);
            amedCheckBoxEfi.AnzeigeText = "AMed";
            amedCheckBoxEfi.UpdateNoetig = true;
            amedCheckBoxEfi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return amedCheckBoxEfi;
        }

        /// <summary>
        ///   SuH
        /// </summary>
        /// <returns></returns>
        public static BT_ErfassungsfeldInfo<bool?> SUHefi()
        {
            var suhCheckBoxEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("SUHCheckBox", "", true);
            suhCheckBoxEfi.AnzeigeText = "SuH";
            suhCheckBoxEfi.UpdateNoetig = true;
            suhCheckBoxEfi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return suhCheckBoxEfi;
        }

        /// <summary>
        ///   VORS
        /// </summary>
        /// <returns></returns>
        public static BT_ErfassungsfeldInfo<bool?> VORSefi()
        {
            var vorsCheckBoxEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("VORSCheckBox", "", true);
            vorsCheckBoxEfi.AnzeigeText = "VORS";
            vorsCheckBoxEfi.UpdateNoetig = true;
            vorsCheckBoxEfi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return vorsCheckBoxEfi;
        }

        /// <summary>
        ///   ZEP80
        /// </summary>
        /// <returns></returns>
        public static BT_ErfassungsfeldInfo<bool?> ZEP80efi()
        {
            var zep80CheckBoxEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("ZEP80CheckBox", "", true);
            zep80CheckBoxEfi.AnzeigeText = "ZEP80";
            zep80CheckBoxEfi.UpdateNoetig = true;
            zep80CheckBoxEfi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return zep80CheckBoxEfi;
        }

        /// <summary>
        ///   ZR
        /// </summary>
        /// <returns></returns>
        public static BT_ErfassungsfeldInfo<bool?> ZRefi()
        {
            var zrCheckBoxEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("ZRCheckBox", "", true);
            zrCheckBoxEfi.AnzeigeText = "ZR";
            zrCheckBoxEfi.UpdateNoetig = true;
            zrCheckBoxEfi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return zrCheckBoxEfi;
        }

        /// <summary>
        ///   ZV
        /// </summary>
        /// <returns></returns>
        public static BT_ErfassungsfeldInfo<bool?> ZVefi()
        {
            // "ZVCheckBox" maps to tariff ZV; ZusatzversicherungGruppe may remove that tariff
            // while it builds this field.
            var zvCheckBoxEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("ZVCheckBox", "", true);
            zvCheckBoxEfi.AnzeigeText = "ZV";
            zvCheckBoxEfi.UpdateNoetig = true;
            zvCheckBoxEfi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            return zvCheckBoxEfi;
        }

        /// <summary>
        ///   Nix
        /// </summary>
        /// <returns></returns>
        public static BT_ErfassungsfeldInfo<bool?> Nixefi()
        {
            // Neither switch has a case for "Nix", so the bound getter and setter fall through to
            // the base class, and SetWert passes over it.
            var nixefi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("Nix", "", true);
            nixefi.AnzeigeText = "Nix";
            nixefi.AddKennzeichen(BT_Kennzeichen.KeineLinie);
            nixefi.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);

            return nixefi;
        }
        #endregion

        #region DEV-Optionen

        private BT_ErfassungsfeldInfo DebugButtons()
        {
            // Requires a user with the developer-view right. Otherwise null is returned and the
            // caller adds no row.
            if (AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
            {
                var gr = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "Button Zeile");
                gr.Typ = BT_Typ.ButtonZeile;
                var et = BT_ErfassungsfeldFabrik.InfoBool("ButtonBiPROOhneErgebnisse", "BiPRO ohne Ergebnisse");
                et.Typ = BT_Typ.Button;

                et.Wert = false;
                // Each button carries a data pair that names its action, with an empty value.
                et.AddDatenPaar("BiproOhneErgebnisse", "");
                gr.Add(et);

                et = BT_ErfassungsfeldFabrik.InfoBool("ButtonBiPROMitErgebnissen", "BiPRO mit Ergebnissen");
                et.Typ = BT_Typ.Button;

                et.Wert = false;
                et.AddDatenPaar("BiproMitErgebnissen", "");
                gr.Add(et);

                et = BT_ErfassungsfeldFabrik.InfoBool("ButtonBiPROFuerDruck", "BiPRO für Druck");
                et.Wert = false;
                et.Typ = BT_Typ.Button;
                et.AddDatenPaar("BiproFuerDruck", "");
                gr.Add(et);

                return gr;
            }

            return null;
        }

        /// <summary>
        ///   Erzeugt eine Tabelle
        /// </summary>
        /// <param name = "tabellenName">Name der Tabelle in den AnzeigeText-Daten</param>
        /// <param name = "ueberschrift">Überschrift (1. Spalte)</param>
        /// <param name = "spaltenueberschriften">Überschriften aller weiteren Spalten (können auch leere strings sein)</param>
        /// <returns>Hauptznoten der Tabelle</returns>
        private BT_ErfassungsfeldInfo ErzeugeTabelle(string tabellenName, string ueberschrift, string[] spaltenueberschriften)
        {
            // The key is ueberschrift and the display text is "Tabelle" plus tabellenName. For
            // example ("Tarife", "Tabelle") gives key "Tabelle" and text "TabelleTarife", and keys
            // starting with "Tabelle" are listed in GruppenSchluessel.
            var haupt = BT_ErfassungsfeldFabrik.InfoOberpunkt(ueberschrift, "Tabelle" + tabellenName);
            haupt.Typ = BT_Typ.Tabelle;

            // Every caller in this class passes { "" }, which returns here with no heading row. An
            // empty array returns here as well, because All is true when there are no elements.
            if (spaltenueberschriften.All(string.IsNullOrEmpty))
            {
                return haupt;
            }

            var tabUeberschr = BT_LebenEfiFactory.TabellenUeberschriftEfi;
            haupt.Add(tabUeberschr);

            // Starts at -1 so the first column is named "UeberschriftSpalte0".
            int i = -1;
            foreach (var spalte in spaltenueberschriften)
            {
                i++;
                var efi = BT_ErfassungsfeldFabrik.InfoString("UeberschriftSpalte" + i, spalte);
                efi.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                efi.Typ = BT_Typ.Label;
                tabUeberschr.Add(efi);
            }
            return haupt;
        }
        #endregion
        #region Konstruktoren

        public BT_KVVoranfrage()
            : base(new BT_Antrag())
        {
            // Starts from a new empty application, sets the module name used for logging, and
            // makes sure the customer has a health product.
            Daten.Modulname = Modul.KV_HostGesundheit.ToString();
            Log4BT.Applikation = Daten.Modulname;

            var kunde = getKunde();

            ErzeugeKrankenProduktFuerPerson(kunde);

            _pruefenButtonGedrueckt = false;

            _isHessen=false;
        }

        /// <summary>
        ///   Konstruktor mit mitgegebener BT_TAA
        /// </summary>
        /// <param name = "taa">Daten, die verarbeitet werden sollen</param>
        public BT_KVVoranfrage(BT_TAA taa)
            : base(taa)
        {
            // The supplied data are used as they are; unlike the parameterless constructor, this
            // one creates no product.
            taa.Modulname = Modul.KV_HostGesundheit.ToString();
            Log4BT.Applikation = taa.Modulname;
            _pruefenButtonGedrueckt = false;
        }

        public void Initialisiere(string xml)
        {
        }

        #endregion

        /// <summary>
        ///   Erzeugt ein neues Krankenprodukt, das auch Kind gesetzt wird. (INFO: Nur notwendig wenn das Produkt nicht im Modulorder erzeugt wird)
        /// </summary>
        /// <param name = "person">Person, die versichert ist</param>
        public override void ErzeugeKrankenProduktFuerPerson(BT_Person person)
        {
            //Dann ist das Krankenprodukt schon ohne unser Zutun da
            if (person.HatKrankenProdukt(this.TAA))
            {
                return;
            }

            //Sonst erzeugen wir ein neues und setzen diese Person als versichert drauf.
            var kp = new BT_KrankenProdukt();
            kp.VersichertePerson.Add(new BT_VersichertePerson
            {
                PartnerID = person.PartnerID
            });
            //Damit das Produkt auch wirklich geschrieben wird !
            kp.Elementarprodukt.Add(new BT_Tarif { ID = Guid.NewGuid().ToString() });
            kp.ID = Guid.NewGuid().ToString();
            kp.Sparte = BT_ST_Sparte.Krankenversicherung_020;
            kp.Versicherungsunternehmen = new BT_Versicherungsunternehmen { Konzerngesellschaft = BT_ST_Konzerngesellschaft.EVRADORKrankenversicherung_NKV };

            // The new product joins the first sales product. If there is none, one is created and
            // the begin date is the first of next month; otherwise the sales product's begin date
            // is copied.
            var verkaufsprodukt = TAA.Verkaufsprodukt.FirstOrDefault();
            if (verkaufsprodukt == null)
            {
                verkaufsprodukt = new BT_Verkaufsprodukt { ID = Guid.NewGuid().ToString() };
                TAA.Verkaufsprodukt.Add(verkaufsprodukt);

                //Beginn-Datum auf den 1. des nächsten Monats
                kp.SetBeginn(BT_AllgemeineFunktionen.NaechsterMonatsErster());
            }
            else
            {
                kp.SetBeginn(verkaufsprodukt.Beginn_DateTime);
            }

            kp.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.keine;
            verkaufsprodukt.Produkt.Add(kp);
        }

        public List<BT_AusgabeObjekt> RisikoPruefung()
        {
            var result = new List<BT_AusgabeObjekt>();

            // The FirstOrDefault chain needs at least one sales product holding at least one
            // product. With no tariff on the first product, Berechne runs, and if it reports
            // errors only the first one becomes output.
            if (TAA.Verkaufsprodukt.FirstOrDefault().Produkt.FirstOrDefault().Elementarprodukt.FirstOrDefault() == null)
            {
                Meldungen.Clear();
                var fehler = Berechne(false).Where(m => m.ArtID == BT_ST_Meldungsart.Fehler).ToList();
                if (fehler.Any())
                {
                    result.AddRange(BausteinFehlerBerechnung(new List<IBT_Meldung> { fehler[0] }));
                }

                return result;
            }

            try
            {
                // The check runs only after "ButtonPruefen" was submitted; otherwise the list
                // comes back empty.
                if (_pruefenButtonGedrueckt == true)
                {
                    var boAntr = new BT_BLAntragKrankenOF(Daten, AktuellerBenutzer);
                    if (boAntr.RisikoPruefung(true, AktuellerBenutzer, true))
                    {
                        // Recomputes before the output is built, so the check output reflects the
                        // checked data.
                        Berechne(true);

                        try
                        {
                            result.AddRange(boAntr.ErzeugeAusgabeRisikopruefung(false, true));
                        }
                        catch (Exception)
                        {
                            throw;
                        }

                    }

                    // Daten are taken back from the application module even when the check
                    // returned false.
                    Daten = boAntr.Daten;
                }

            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a BT_Exception whose message includes the original
                // text.
                throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,message:"Fehler bei der Schnellprüfung(" + ex.Message + ")"));
            }


            return result;

        }

        /// <summary>
        ///   Liefert die Ausgabe der Risikoprüfung für den Aufruf in einer GUI.
        /// </summary>
        /// <remarks>
        ///   Nach BiPRO 320 Abschnitt 8.2.7 Punkt 5
        /// </remarks>
        /// <param name = "wechselAufAbschluss">(Muss in BiPRO 320 noch aufgerufen werden)</param>
        /// <returns>Tupel bestehend aus BiPRO-Antwortobjekten und UI-objektneutralen Bildschirmvorgaben</returns>
        public List<BT_AusgabeObjekt> RisikoPruefung(bool wechselAufAbschluss)
        {
            return RisikoPruefung();
        }
        
        public Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string id)
        {
            // The second item of the tuple is an empty list on every path. The developer output
            // built here is returned only when Berechne reports errors; the other paths replace it
            // with the check output.
            IEnumerable<BT_AusgabeObjekt> result = new List<BT_AusgabeObjekt>();

            if (AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
            {
                var lisResultTmp = new List<BT_AusgabeObjekt>();
                lisResultTmp.AddRange(ErzeugeBildschirmausgabe());
                result = lisResultTmp;
            }

            Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> tupel =
                new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(result, new List<BT_ErfassungsfeldInfo>());

            // With calculation errors, only the developer output, if any, is returned.
            if (Berechne(false).Where(m => m.ArtID == BT_ST_Meldungsart.Fehler).ToList().Any())
            {
                return tupel;
            }

            var ausgaben = new List<BT_AusgabeObjekt>();

            try
            {
                // Same check sequence as RisikoPruefung: it needs the submitted button, recomputes
                // after a successful check and takes back the module's Daten.
                if (_pruefenButtonGedrueckt == true)
                {
                    var boAntr = new BT_BLAntragKrankenOF(Daten, AktuellerBenutzer);
                    if (boAntr.RisikoPruefung(true, AktuellerBenutzer, true))
                    {
                        Berechne(true);

                        try
                        {
                            ausgaben.AddRange(boAntr.ErzeugeAusgabeRisikopruefung(false, true));
                        }
                        catch (Exception ex5)
                        {
                            throw new BT_Exception(
                             BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                                                       message: "Fehler bei der Schnellprüfung(" +
                                                                                ex5.Message + ")"));

                        }

                    }

                    Daten = boAntr.Daten;
                    tupel = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>
                        (ausgaben, new List<BT_ErfassungsfeldInfo>());

                    return tupel;
                }

            }
            catch (Exception ex)
            {
                throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, message: "Fehler bei der Schnellprüfung(" + ex.Message + ")"));
            }

            tupel = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ausgaben, new List<BT_ErfassungsfeldInfo>());


            return tupel;
        }

        /// <summary>
        ///   Druckfunktion
        /// </summary>
        /// <remarks>Siehe BiPRO 320 Abschnitt 8.2.7 3!</remarks>
        /// <param name = "zielPdf">Ziel der Pdf Datei</param>
        /// <param name = "tabSchluessel">Tabschlüssel das für die Düruckausgabe relevant ist</param>
        /// <returns>Dokumentenablagenummer des Dokuments, um rauf zu referenzieren wenn das Dokument sich später auch mit im laufenden Geschäftsvorgang befindet.</returns>
        public virtual IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string zielPdf, string tabSchluessel = null)
        {
            // Same precondition on the first sales product and product as RisikoPruefung.
            // Calculation errors stop here with a single error message as fields.
            if (TAA.Verkaufsprodukt.FirstOrDefault().Produkt.FirstOrDefault().Elementarprodukt.FirstOrDefault() == null)
            {
                Meldungen.Clear();
                if (Berechne(false).Where(m => m.ArtID == BT_ST_Meldungsart.Fehler).ToList().Any())
                {
                    Meldungen.Add(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, "Fehler"));
                    return BT_BasisOF.MeldungInEfi(Meldungen);
                }
            }

            IEnumerable<IBT_Meldung> meldungen;
            try
            {
                // Runs the check with BT_BLAntragKranken rather than the OF variant, then
                // recomputes.
                var boAntr = new BT_BLAntragKranken(Daten);

                boAntr.RisikoPruefung(true, AktuellerBenutzer, true);
                Daten = boAntr.Daten;
                Berechne(true);

                var antragspruefung = BT_BLAntragKranken.SucheAntragspruefung(Antrag, BT_ST_ArtAntragspruefung.Gesundheit);
                if (antragspruefung.Pruefergebnis != null && antragspruefung.Pruefergebnis.Count > 0 && antragspruefung.Pruefergebnis[0].Ergebnistext != null)
                {
                    // The first result text is Base64 of UTF-8 text. Invalid Base64 throws and is
                    // wrapped below. An empty decoded text, like a missing result, asks the user
                    // to run the risk check first.
                    var tmp = Convert.FromBase64String(antragspruefung.Pruefergebnis[0].Ergebnistext);
                    var res = Encoding.UTF8.GetString(tmp);
                    if (res == "")
                    {
                        Meldungen.Add(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, "Bitte führen Sie zunächst die Risikoprüfung aus!"));
                        return BT_BasisOF.MeldungInEfi(Meldungen);
                    }
                }
                else
                {
                    Meldungen.Add(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, "Bitte führen Sie zunächst die Risikoprüfung aus!"));
                    return BT_BasisOF.MeldungInEfi(Meldungen);
                }
            }
            catch (Exception er)
            {
                throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, message: "Fehler bei der Schnellprüfung(" + er.Message + ")"));
            }


            // PDFs are deleted and all but error messages are dropped. Remaining errors are
            // returned as fields and the list is cleared.
            BT_Basis.LoeschePdf(Daten as BT_Antrag);
            Meldungen?.RemoveAll(m => m.ArtID != BT_ST_Meldungsart.Fehler);

            meldungen = Meldungen;
            if (meldungen != null && meldungen.Count() > 0)
            {
                var eabs = BT_BasisOF.MeldungInEfi(meldungen);
                Meldungen?.Clear();
                return eabs;
            }

            if (FehlerMeldungen.Any() == false)
            {
                var antrag = Daten as BT_Antrag;
                if (antrag == null)
                {
                    return null;
                }

                // Existing document requests are replaced by one form request for the pre-check
                // page, marked as application documents to be printed.
                antrag.Dokumentanforderung.Clear();
                var dok = BT_Basis.ErzeugeDokAnfFuerProdukt(BT_ST_DokumentartID.Formular, BT_Enumerationen.SeitenID.Vorabanfrage.ToString(), (Daten as BT_Antrag)?.Verkaufsprodukt.FirstOrDefault());

                dok.ArtID[0] = BT_ST_DokumentartID.Antragsdokumente;
                dok.Dokumentquelle = BT_ST_Dokumentquelle.Drucken;

                ((Daten as BT_Antrag)?.Dokumentanforderung).Add(dok);


                // Warnings or errors from printing are returned as fields. Null means printing ran
                // without them.
                var warnungen = DruckeMitMeldungen(zielPdf).ToList();
                if (warnungen.Any(m => m != null && (m.ArtID == BT_ST_Meldungsart.Warnung || m.ArtID == BT_ST_Meldungsart.Fehler)))
                {
                    var efis = BT_BasisOF.MeldungInEfi(warnungen);
                    Meldungen?.Clear();
                    return efis;
                }


                return null;
            }
            else
            {
                // Errors from FehlerMeldungen are returned instead of printing.
                var efis = BT_BasisOF.MeldungInEfi(FehlerMeldungen);
                Meldungen?.Clear();
                return efis;
            }
        }

        public virtual IEnumerable<IBT_Meldung> DruckeMitMeldungen(string zielPdfPfad, bool mitFusszeile = true)
        {
            // Passes straight through to Drucke with the same arguments.
            return Drucke(zielPdfPfad, mitFusszeile);
        }

        public virtual IEnumerable<IBT_Meldung> Drucke(string zielPdfPfad, bool mitFusszeile = true)
        {
            var kb = new BT_Druckausgabesteuerung(Daten, AktuellerBenutzer);
            // Print control for the KV line. The footer follows mitFusszeile, and extra PDFs come
            // from the application's byte data.
            kb.Sparte = Sparten.KV;
            // The module is passed as Unbekannt, and this also decides the file name from
            // GetModuleNameFuerCalneDexDatei.
            Modul modul = Modul.NICHTDEFINIERT;

            kb.Modul = modul;

            kb.FußzeileErstellen = mitFusszeile;
            var fremdpdfs = BT_Kranken.ToByteArray(Daten as BT_Antrag);
            return kb.Drucke(zielPdfPfad, true, fremdpdfs, BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(modul));
        }


        public override bool? ShowWeiterOhnePruefung(string tab)
        {
            // Returns false for every tab.
            return false;
        }

    }
}
