/*
 * Builds the tree of entry-field descriptions for the screens of a health-insurance application
 * and moves the "PosFrageListe" and "AnlagenErfassenJN" values between those fields and the
 * application. GetTabErfassungsfeld picks the content by tab key and calls
 * GetAntragErfassungsfelder or GetAbschlussErfassungsfeldInfo, which hand most sections to the
 * shared allgAntragOF helper. Around those calls the class copies its Daten into allgAntragOF and
 * reads it back afterwards, so changes the helper makes to that data are kept here. The value
 * accessors log and throw a BT_Exception for arguments of the wrong type, while a null argument
 * yields null or writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.AntragKrankenOF
{
    public partial class BT_BLAntragKrankenOF : BT_BLAntragKranken, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Returns a single top-level "GruppeAntrag" node whose children are the customer,
        /// other-insurance, payment, group-tariff and declaration sections, followed by the
        /// conditions that control visibility and display texts. The _pruefen flag is passed to the
        /// helper sections and recorded in TechnischeDaten as "Geprueft".
        /// </summary>
        public virtual List<BT_ErfassungsfeldInfo> GetAntragErfassungsfelder(bool _pruefen)
        {
            // Tracks whether this is the first build for the application. The first call finds no
            // entry and adds "true". The second call finds "true" and sets it to "false". From
            // then on the value stays "false", because neither branch matches.
            if (TechnischeDaten.GetWertZuSchluessel("ErstmalBeiAntrag") == "true")
            {
                TechnischeDaten.SetzeWertZuSchluessel("ErstmalBeiAntrag", "false");
            }
            else if (!TechnischeDaten.HatEintragMitSchluessel("ErstmalBeiAntrag"))
            {
                TechnischeDaten.SchluesselWert.Add(
                    new BT_SchluesselWert {Schluessel = "ErstmalBeiAntrag", Wert = "true"});
            }
            List<BT_ErfassungsfeldInfo> result = new List<BT_ErfassungsfeldInfo>();
            BT_ErfassungsfeldInfo gruppeAntrag = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAntragAllgemein", "Antrag");
            Antrag.IstBrilleVersicherung();

            result.Add(gruppeAntrag);
            // The helper works on its own Daten and user, so both must be handed over before any
            // of its section builders run.
            allgAntragOF.Daten = Daten;
            allgAntragOF.AktuellerBenutzer = AktuellerBenutzer;
            gruppeAntrag.KindInfos.AddRange(allgAntragOF.GetAllgAntragKundendatenErfassungsfeldInfo(BT_ST_Sparte.Krankenversicherung_020, _pruefen, false));
            #region Sonstige Kranken- und Pflegeversicherungen

            // The other-insurance section is only added when at least one product is full cover,
            // supplementary cover or beihilfe, or has NPV, PTF or PTS.
            if (Antrag.GetKrankenProdukte().Any(kp => kp.IstVollversicherung() || kp.IstZusatzversicherung() || kp.HatNPV() || kp.HatPTF() || kp.HatPTS() || kp.IstBeihilfe()))
            {
                gruppeAntrag.KindInfos.AddRange(GetSonstigekrankenUndPflegeversicherungenErfassungsfeldInfo());
            }

            #endregion

            #region Zahlweg

            gruppeAntrag.KindInfos.AddRange(allgAntragOF.GetAllgAntragZahlwegErfassungsfeldInfo(_pruefen, BT_ST_Sparte.Krankenversicherung_020));

            #endregion

            // Reads back the data the helper may have changed while building the customer and
            // payment sections, before this class builds its own group-tariff section.
            Daten = allgAntragOF.Daten;
            #region Gruppentarifklausel
            //Gruppentarifklausel 
            gruppeAntrag.KindInfos.AddRange(GetGruppentarifklauselErfassungsfeldInfo());

            #endregion

            #region Erklaerungen

            gruppeAntrag.KindInfos.AddRange(allgAntragOF.GetAllgAntragErklaerungErfassungsfeldInfo(_pruefen));

            #endregion
            // Reads back again, because the declaration section also ran on the helper's copy.
            Daten = allgAntragOF.Daten;

            // Glasses-only applications get their own set of conditions. All other applications
            // get the general ones. Both are attached to the same top-level group.
            if (Antrag.IstBrilleVersicherung())
            {
                allgAntragOF.AddBedingungfuerBrillenversicherung(gruppeAntrag);
            }
            else
            {
                allgAntragOF.AddBedingungfuerAntrag(gruppeAntrag);
            }

            // "Geprueft" shows whether the most recent build validated: it is set to "true" with
            // validation and removed entirely without it.
            if (_pruefen)
            {
                TechnischeDaten.SetzeWertZuSchluessel("Geprueft", "true");
            }
            else
            {
                TechnischeDaten.LoescheEintrag("Geprueft");
            }

            #region Familienstand
            // Everything in this block is keyed to the first insured person and their life partner
            // or spouse. With no insured persons, neither the marital-status rule nor the display
            // texts are added.
            List<BT_Person> vps = GetVersichertePersonen();
            if (vps.Count > 0)
            {
                BT_Person lebenspartner = TAA.GetLebenspartnerEhepartner(vps[0].PartnerID, false);
                // The spouse rule needs a second insured person and a found partner. A partner who
                // exists but is not insured still passes if vps has more than one entry.
                if (vps.Count > 1 && lebenspartner != null)
                {

                    // Looks up the first health product whose first insured person is the first
                    // insured person and reads whether it is full cover. FirstOrDefault can yield
                    // null, so a product list without a match, or a product with no insured
                    // person, gives false here.
                    bool friste1VpHatVolleKrankenKrankenversicherung = TAA.GetKrankenProdukte().FirstOrDefault(kp => kp?.VersichertePerson.FirstOrDefault()?.PartnerID == vps[0].PartnerID)?.IstVollversicherung() == true;
                    // Same lookup as above, for the partner: false when no product has the partner
                    // as its first insured person.
                    bool friste1LebenspartnerHatVolleKrankenKrankenversicherung = TAA.GetKrankenProdukte().FirstOrDefault(kp => kp?.VersichertePerson.FirstOrDefault()?.PartnerID == lebenspartner.PartnerID)?.IstVollversicherung() == true;

                    // Only when both people have full cover does the PPV contribution-limit
                    // question for the spouse depend on the first person's marital status being
                    // Verheiratet_2.
                    if (friste1VpHatVolleKrankenKrankenversicherung && friste1LebenspartnerHatVolleKrankenKrankenversicherung)
                    {
                        // The first person's address group depends on their role. A policyholder
                        // gives "GruppeKundendaten.GruppeAnschrift.Familienstand". Any other
                        // person gives "GruppeKundendaten.GruppeAnschriftVP1.Familienstand".
                        string vp1PartnerFeldIdFamilienstand = "GruppeKundendaten." + (TAA.IstVersicherungsnehmer(vps[0]) ? "GruppeAnschrift." : "GruppeAnschriftVP1.") + "Familienstand";
                        const string vp1BeitragFuerDiegegebenenfallsauchMitversichartenUnbeschranktBeihilfeberechtigtenPersonenNNGrBeiPPVSeiteSeite3FragezurUebernahmeFuerIhrenEhepartner = "GruppeSonstigeKrankenversicherungen.GruppeSonstigeKrankenversicherungenVP1.BeitragsbegrenzungBeiPpvFuerEhegatte";
                        BT_BasisOF.AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(
                            gruppeAntrag, new BT_EfiBedingung(vp1PartnerFeldIdFamilienstand,BT_Zugriff.Wert, BT_Vergleich.Gleich,
                                                              BT_ST_Familienstand.Verheiratet_2.ToString()), new[]
                                                                  {
                                                                      vp1BeitragFuerDiegegebenenfallsauchMitversichartenUnbeschranktBeihilfeberechtigtenPersonenNNGrBeiPPVSeiteSeite3FragezurUebernahmeFuerIhrenEhepartner
                                                                  });
                    }
                }
                #region Anzeigetext für die Sonstige Kranken- und Pflegeversicherungen.

                // Display texts name each person's other-insurance subgroup, and they are only
                // added when there are several insured persons.
                if (vps.Count > 1)
                {
                    // Uses the same product test as when the section was added, so texts are only
                    // created for subgroups that exist.
                    if (Antrag.GetKrankenProdukte().Any(kp => kp.IstVollversicherung() || kp.IstZusatzversicherung() || kp.HatNPV() || kp.HatPTF() || kp.HatPTS() || kp.IstBeihilfe()))
                    {
                        // Index i maps to subgroup VP(i+1). For example, i = 1 for a person who is
                        // not the policyholder targets "GruppeSonstigeKrankenversicherungenVP2"
                        // and reads names from "GruppeKundendaten.GruppeAnschriftVP2". The text is
                        // then the partner type followed by "(Vorname Nachname)". Tuples with a
                        // null first item carry fixed text, and tuples with a null second item
                        // carry field paths.
                        for (int i = 0; i < vps.Count; i++)
                        {
                            BT_Person person = vps[i];
                            string personenNodeName = (TAA.IstVersicherungsnehmer(person))
                                                          ? "GruppeKundendaten.GruppeAnschrift"
                                                          : "GruppeKundendaten.GruppeAnschriftVP" + (i + 1);
                            string gruppeSonstigeKrankenversicherungenNodeName = "GruppeSonstigeKrankenversicherungen.GruppeSonstigeKrankenversicherungenVP" + (i + 1);

                            gruppeAntrag.Bedingungen.Add(
                                BT_BedingungFabrik.CreateAnzeigeText(gruppeSonstigeKrankenversicherungenNodeName,
                                                                     new List<Tuple<string, object>>
                                                                         {
                                                                             new Tuple<string, object>(null, BT_BLAntragOF.GetPartnerArt(TAA, person, (i + 1), false) + "("),
                                                                             new Tuple<string, object>(personenNodeName + ".Vorname", null),
                                                                             new Tuple<string, object>(null, " "),
                                                                             new Tuple<string, object>(personenNodeName + ".Nachname", null),
                                                                             new Tuple<string, object>(null, ")")
                                                                         }));
                        }
                    }
                }

                #endregion
            }
            #endregion
            return result;
        }

        /// <summary>
        /// The closing tab comes entirely from the helper for the health line. Daten is handed over
        /// before the call and taken back after it.
        /// </summary>
        public List<BT_ErfassungsfeldInfo> GetAbschlussErfassungsfeldInfo(bool pruefen)
        {
            allgAntragOF.Daten = Daten;
            allgAntragOF.AktuellerBenutzer = AktuellerBenutzer;

            List<BT_ErfassungsfeldInfo> lInfo = allgAntragOF.GetAbschlussErfassungsfeldInfo(BT_ST_Sparte.Krankenversicherung_020, pruefen);

            Daten = allgAntragOF.Daten;

            return lInfo;
        }

        /// <summary>
        /// A null application passes through and GetWertAntrag returns null. Any other object that
        /// is not a BT_Antrag is logged and rejected with a BT_Exception.
        /// </summary>
        private object GetWertAntragObj(BT_ErfassungsfeldInfo erfassungsfeldInfo, object _antrag)
        {
            var antrag = _antrag as BT_Antrag;
            if (_antrag != null && antrag == null)
            {
                var e = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "getWertantrag benötigt BT_Antrag"), null);
                Log4BT.Fehler(BT_LogBereich.Gui, e, "getWertantrag benötigt BT_Antrag");
                throw e;
            }
            return GetWertAntrag(erfassungsfeldInfo, antrag);
        }

        /// <summary>
        /// Turns the stored application flags back into the "PosFrageListe" choice, giving the
        /// reverse of SetWertAntrag. Every other key yields null.
        /// </summary>
        private static object GetWertAntrag(BT_ErfassungsfeldInfo erfassungsfeldInfo, object _antrag)
        {
            if (erfassungsfeldInfo == null)
            {
                return null;
            }

            BT_Antrag antrag = _antrag as BT_Antrag;
            if (antrag == null)
            {
                return null;
            }

            string erfassungsfeldInfoSchluessel = erfassungsfeldInfo.Schluessel;
            switch (erfassungsfeldInfoSchluessel)
            {
                // The flags are decided in this order. If FragenAmPOS is true, the result is
                // "mitRisikopruefen" whatever ScanAntrag holds. If FragenAmPOS is false and it is
                // not a scan application, the result is "ohneRisikopruefen". If ScanAntrag is
                // true, the result is "ScanAntrag", even when FragenAmPOS is unset. If FragenAmPOS
                // is unset and it is not a scan application, or there is no Normrisikopruefung,
                // the result is null.
                case "PosFrageListe":
                    BT_Antragspruefung ap = BT_BLAntragKranken.SucheAntragspruefung(antrag, BT_ST_ArtAntragspruefung.Normrisikopruefung);
                    if (ap != null)
                    {
                        if (ap.FragenAmPOS.HasValue)
                        {
                            if (ap.FragenAmPOS.Value)
                            {
                                return "mitRisikopruefen";
                            }
                        }
                        if (ap.FragenAmPOS.HasValue && !ap.FragenAmPOS.Value)
                        {
                            if (antrag.ScanAntrag == null || !antrag.ScanAntrag.Value)
                            {
                                return "ohneRisikopruefen";
                            }
                        }
                        if (antrag.ScanAntrag != null && antrag.ScanAntrag.Value)
                        {
                            return "ScanAntrag";
                        }
                    }
                    return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Applies the same type check as the application accessor, then lets the helper read the
        /// person value, handing Daten over and back so any change the helper makes is kept.
        /// </summary>
        public object GetWertPersonObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _person)
        {
            BT_Person antragLauf = _person as BT_Person;
            if (_person != null && antragLauf == null)
            {
                var e = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "getWertPerson benötigt BT_Person"), null);
                Log4BT.Fehler(BT_LogBereich.Gui, e, "getWertPerson benötigt BT_Person");
                throw e;
            }
            allgAntragOF.Daten = Daten;
            object tmp = allgAntragOF.GetWertPersonObj(_erfassungsfeldInfo, antragLauf);
            Daten = allgAntragOF.Daten;
            return tmp;
        }


        /// <summary>
        /// Only "Antrag" and "Abschluss" get child fields. "Gesundheit" gets only its label, and
        /// any other key returns a node carrying just that key.
        /// </summary>
        public BT_ErfassungsfeldInfo GetTabErfassungsfeld(string tabSchluessel, bool pruefen)
        {
            BT_ErfassungsfeldInfo ausgabe = new BT_ErfassungsfeldInfo(tabSchluessel);
            switch (tabSchluessel)
            {
                case "Antrag":
                    ausgabe.AnzeigeText = "Antrag";
                    ausgabe.KindInfos.AddRange(GetAntragErfassungsfelder(pruefen));
                    break;
                case "Gesundheit":
                    ausgabe.AnzeigeText = "Gesundheit";
                    break;
                case "Abschluss":
                    ausgabe.AnzeigeText = "Abschluss";
                    ausgabe.KindInfos.AddRange(GetAbschlussErfassungsfeldInfo(pruefen));
                    break;
            }
            return ausgabe;
        }

        /// <summary>
        /// Gegenstück zu GetWertAntragObj: wirft für jedes Objekt, das kein BT_Antrag ist; null wird
        /// durchgereicht und schreibt nichts.
        /// </summary>
        private void SetWertAntragObj(BT_ErfassungsfeldInfo erfassungsfeldInfo, object _antrag)
        {
            var antrag = _antrag as BT_Antrag;
            if (_antrag != null && antrag == null)
            {
                var e = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "setWertantrag benötigt BT_Antrag"), null);
                Log4BT.Fehler(BT_LogBereich.Gui, e, "setWertantrag benötigt BT_Antrag");
                throw e;
            }
            SetWertAntrag(erfassungsfeldInfo, antrag);
        }

        /// <summary>
        /// Schreibt die Antragsart und die Frage nach den Zusatzformularen in den Antrag. Die Antragsart
        /// wird so abgelegt, dass GetWertAntrag denselben Schlüssel wieder liefert: "mitRisikopruefen"
        /// heißt Fragen am POS, "ohneRisikopruefen" keine Fragen am POS und kein Scan-Antrag,
        /// "ScanAntrag" keine Fragen am POS bei einem Scan-Antrag.
        /// </summary>
        private void SetWertAntrag(BT_ErfassungsfeldInfo erfassungsfeldInfo, BT_Antrag antrag)
        {
            if (erfassungsfeldInfo == null || antrag == null)
            {
                return;
            }

            switch (erfassungsfeldInfo.Schluessel)
            {
                case "PosFrageListe":
                    // Any text other than the three known keys, including null, returns early and
                    // leaves the stored flags as they are.
                    string antragsart = erfassungsfeldInfo.WertText();
                    if (antragsart != "mitRisikopruefen" && antragsart != "ohneRisikopruefen" && antragsart != "ScanAntrag")
                    {
                        return;
                    }
                    BT_Antragspruefung ap = SucheErstelleAntragspruefung(BT_ST_ArtAntragspruefung.Normrisikopruefung);
                    // Both flags are written together so a later read gives the same key. For
                    // example, "ScanAntrag" stores FragenAmPOS false and ScanAntrag true, which
                    // GetWertAntrag turns back into "ScanAntrag".
                    ap.FragenAmPOS = antragsart == "mitRisikopruefen";
                    antrag.ScanAntrag = antragsart == "ScanAntrag";
                    break;
                case "AnlagenErfassenJN":
                    // A field without a yes or no value keeps the previous
                    // ZusatzFormulareAusfuellenJN rather than clearing it.
                    bool? ausfuellen = erfassungsfeldInfo.WertBool();
                    if (ausfuellen != null)
                    {
                        antrag.ZusatzFormulareAusfuellenJN = ausfuellen;
                    }
                    break;
            }
        }
    }
}
