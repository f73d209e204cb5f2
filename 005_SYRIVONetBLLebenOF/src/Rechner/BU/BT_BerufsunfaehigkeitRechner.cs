/*
 * Builds the trees of input fields (BT_ErfassungsfeldInfo) that make up the tabs of a BU
 * calculator, and writes the user's entries back into the product and person data.
 * GetAngebotErfassungsfelder builds the compact offer page and GetAngebotPlusErfassungsfelder
 * builds the extended one; both read LebenProdukt and VersichertePerson and attach getter/setter
 * delegates, so each field reads and writes its own spot in the product, the person or the ZVS
 * data. GetTabErfassungsfeld picks a builder by tab key. SetWert walks a returned tree by the same
 * keys, hands each group to a tab-specific setter, and finally lets BT_BasisOF set the base
 * values. A second calculator, created on first use and flagged IstVoreinstellungBl, holds the
 * global presets. The preset fields are built on it and written into it. AktionenVorRechnung
 * aligns units and supplementary insurances before a calculation runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.BU
{
    /// <summary>
    /// implementiert die Anforderungen eines Rechners zum Produkt BU
    /// </summary>
    public class BT_BerufsunfaehigkeitRechner : BT_LebenOF
    {
        #region Felder

        /// <summary>
        /// ein zweiter Rechner als Container für die globalen Voreinstellungen
        /// </summary>
        private BT_BerufsunfaehigkeitRechner m_rechnerFuerVoreinstellungen;

        #endregion

        /// <summary>
        /// CreateBusinessAndDataServiceErfassungsfelder
        /// </summary>
        /// <param name="_pruefen"></param>
        /// <returns></returns>
        public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool _pruefen = false)
        {
            // Clears the technical Compass data on the application before the compact page is
            // rebuilt; GetAngebotPlusErfassungsfelder does the same at its start.
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(this.Antrag);

            List<BT_ErfassungsfeldInfo> erfassungsfelder = new List<BT_ErfassungsfeldInfo>();

            // Records on the calculator that the product page has been built; the Angebot-Plus
            // builder sets the same flag.
            WarSchonAufProdukt = true;

            // lebenProdukt is passed by ref to several helpers below, which may swap the instance.
            // That is why hv is fetched again after the Produktlinie field, after the detail group
            // and after the age and duration fields.
            BT_Produkt lebenProdukt = LebenProdukt;

            // Kunde ist die bearbeitende Person
            BT_ErfassungsfeldInfo versichertePersonGrp
                = BT_BasisOF.GetExpanderModulUeberschrift(Basis.BT_Basis.GetModul(Daten), false, KundeAlsPerson);
            // The birth date comes first in the person group, followed by the occupation and
            // scoring fields, so the page shows them in that order.
            GeburtsdatumEfiHinzufuegen(versichertePersonGrp, VersichertePerson);
            AngabenBerufsstandAusgeuebteTaetigkeitScoring(VersichertePerson, lebenProdukt, _pruefen, ref versichertePersonGrp);

            BT_Elementarprodukt hv = lebenProdukt.GetHauptVersicherung();
            // The nicotine question is added only when the main insurance is a risk insurance and
            // the person passes IstBerufSchuelerStudentSchuelerBu; all other cases get no such
            // field.
            if (hv.IstRisikoversicherung() && VersichertePerson.IstBerufSchuelerStudentSchuelerBu())
            {
                NikotinkonsumFrageHinzufuegen(versichertePersonGrp, VersichertePerson);
            }

            // The company field takes its default from the preset list VoreinstellungenEfiListe,
            // so a preset chosen in the Einstellungen tab shows up here.
            GesellschaftEfiHinzufuegen(versichertePersonGrp, lebenProdukt, VoreinstellungenEfiListe);

            // Versicherungsbeginn
            BT_ErfassungsfeldInfo<DateTime?> versicherungsBeginnEFI = GetVersicherungsbeginnEFI(lebenProdukt);
            // The factory returns null when the start-date field does not apply; the field is then
            // left out and the product keeps its current start date.
            if (versicherungsBeginnEFI != null)
            {
                // The field reads and writes its value through the Versicherungsschutz delegates
                // on the product; the ref lets the setter replace the product instance the page
                // works on.
                versicherungsBeginnEFI.AddToMitRefLebenProdukt
                  (versichertePersonGrp
                  , ref lebenProdukt
                  , getWertVersicherungsschutzObj
                  , setWertInVersicherungsschutz);
            }

            // Bundles product and person as the data object handed to the ZVS delegates
            // GetWertZvsObj and SetWertInZvsObj, which need both to locate the supplementary data
            // of that person.
            Tuple<BT_Produkt, BT_Person> produktUndVersichertePerson = new Tuple<BT_Produkt, BT_Person>(lebenProdukt, VersichertePerson);

            //Leistungsumfang
            BT_ErfassungsfeldInfo<string> leistungsumfangEfi = GetLeistungsumfangEFI(lebenProdukt, VersichertePerson, VoreinstellungenEfiListe);
            if (leistungsumfangEfi != null)
            {
                // Only added when the factory supplied a Leistungsumfang field for this product,
                // person and preset list.
                leistungsumfangEfi.AddTo(versichertePersonGrp, produktUndVersichertePerson, GetWertZvsObj, SetWertInZvsObj);
            }

            // Produktlinie
            BT_ErfassungsfeldInfo<string> produktlinieEfi = GetBUProduktlinieEfi(ref lebenProdukt, VoreinstellungenEfiListe, Voreinstellungsdaten);
            // GetBUProduktlinieEfi takes the product by ref as well, so the product line choice
            // can already change lebenProdukt before the field is attached.
            if (produktlinieEfi != null)
            {
                produktlinieEfi.AddToMitRefLebenProdukt
                  (versichertePersonGrp
                  , ref lebenProdukt
                  , getWertVersicherungsschutzObj
                  , setWertInVersicherungsschutz);
            }

            // Re-reads the main insurance because the product line step may have replaced the
            // product it belongs to.
            hv = lebenProdukt.GetHauptVersicherung();

            // Detail group part 1 holds Tarifstufe, Zahlweise and the Vorgabe combo box.
            AddGruppeDetailsAngebotKompakt1(versichertePersonGrp, ref lebenProdukt);

            // Vorgabeart
            string vorbelegungMonatlicheBURenteGarantiert = "Mtl. BU-Rente garantiert";
            // With a death-cover main insurance the Vorgabe is the sum insured, set to the risk LV
            // default, and the BU rent is entered through the Buz field. Otherwise the guaranteed
            // monthly BU rent is the Vorgabe, and this class's own VorgabeWertEfiHinzufuegen sets
            // its limits.
            if (hv is BT_TodesfallAbsicherung)
            {
                BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.Versicherungssumme, lebenProdukt);
                BT_Vorgabewert.SetVorgabeWert(BT_Vorgabewert.VorbelegungRisikoLV, lebenProdukt);
                BuzVorgabeWertEfiHinzufuegen(versichertePersonGrp, lebenProdukt, VersichertePerson, vorbelegungMonatlicheBURenteGarantiert);
            }
            else
            {
                BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.MonatlicheBURenteGarantiert, lebenProdukt);
                VorgabeWertEfiHinzufuegen(versichertePersonGrp, ref lebenProdukt, _pruefen, vorbelegungMonatlicheBURenteGarantiert);
            }

            // Endalter + Dauer
            VorgabeEndalterDauerEfisHinzufuegen(versichertePersonGrp, ref lebenProdukt);

            // Laufzeit bis Alter + Dauer
            VersichertBisAlterUndDauerEfisHinzufuegen(versichertePersonGrp, ref lebenProdukt);

            // Beitragszahlungsdauer
            hv = lebenProdukt.GetHauptVersicherung();
            // The premium payment term is taken from the main insurance's term when one is set. A
            // term of 30 years gives a premium payment term of 30 years; without Dauer the premium
            // term stays as it is.
            if (hv != null && hv.Dauer != null)
            {
                BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_lebenProdukt: lebenProdukt, _bzdJahre: hv.Dauer.LaufzeitJahre);
            }

            // Detail group part 2 holds the Dynamik fields; it is passed true where the other
            // detail groups are passed false.
            AddGruppeDetailsAngebotKompakt2(versichertePersonGrp, ref lebenProdukt);
            // Net income fields for the last three years are built by a separate BT_BasisOF helper
            // for the same data and user, and placed in the person group.
            new BT_BasisOF(this.Daten, AktuellerBenutzer).GetNettoJahresEinkommenLetzteDreiJahreEfis(versichertePersonGrp, VersichertePerson, lebenProdukt);

            //Dynamik
            if (BT_BUProduktlinieInfo.GruppeUeberschussInvestmentanlageAnzeigen(lebenProdukt))
            {
                // The surplus/investment group is added only when it has at least one child field,
                // so an empty expander never appears.
                BT_ErfassungsfeldInfo ueberschussInvestementAnlageGrp = GetGruppeUeberschussInvestmentanlage(ref lebenProdukt, VoreinstellungenEfiListe, _pruefen);
                if (ueberschussInvestementAnlageGrp != null && ueberschussInvestementAnlageGrp.KindInfos.Count > 0)
                {
                    versichertePersonGrp.Add(ueberschussInvestementAnlageGrp);
                    GruppeNurBeiEntwicklersichtAnzeigen(ueberschussInvestementAnlageGrp, lebenProdukt, false);
                }
            }

            // The allowed supplementary options follow from the product and the tariff limits;
            // SHErlaubt checks them against the person, all BUZ variants, the Compass flag and one
            // user right, and fills entfernungsMeldungenBUZ.
            List<BT_AuswahlEintrag<string>> zvsErlaubt = BT_ZVSInfo.ZVSErlaubt(lebenProdukt, TarifBegrenzungen);
            List<IBT_Meldung> entfernungsMeldungenBUZ = new List<IBT_Meldung>();
            if (BT_ZVS_SH.SHErlaubt(lebenProdukt, VersichertePerson, zvsErlaubt, AlleBuzAuspraegungen, entfernungsMeldungenBUZ, IstBUkompass, Basis.BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.FA_SchulunfaehigkeitTaetigkeitslisteEingeschraenkt, AktuellerBenutzer)))
            {
                //Schnellhilfe-Voreinstellung
                BT_LebenEfiFactory.SchnellHilfeVorgabewertListeEfi().AddTo(versichertePersonGrp, new Tuple<BT_Produkt, BT_Person>(lebenProdukt, VersichertePerson), GetWertZvsObj, SetWertInZvsObj);
            }
            else
            {
                // When SH is not allowed, a self-employed BU also loses its BUZ, and every product
                // loses its SH, so the data never keeps a supplement the page does not offer.
                if (lebenProdukt.IstBUSelbstaendig())
                {
                    BT_ZVS_Buz.LoescheBuz(lebenProdukt, VersichertePerson);
                }
                
                BT_ZVS_SH.LoescheSH(lebenProdukt, VersichertePerson);
            }

            // Krankentagegeld
            KrankentagegeldEfisHinzufuegen(versichertePersonGrp, lebenProdukt, VersichertePerson, "Rechner");

            // Only BU with risk LV gets a third detail group, holding the field for how surpluses
            // are invested.
            if (lebenProdukt.IstBUMitRisikoLV())
            {
                // The detail groups come from the same factory property; the suffixes "1", "2" and
                // "3" keep their keys and captions apart.
                BT_ErfassungsfeldInfo gruppeDetailsAnlageUeberschuesse = BT_LebenEfiFactory.GruppeDetails;
                gruppeDetailsAnlageUeberschuesse.AddKennzeichen(BT_Kennzeichen.Expander);
                gruppeDetailsAnlageUeberschuesse.Schluessel += "3";
                gruppeDetailsAnlageUeberschuesse.AnzeigeText += " Teil 3";

                BT_ErfassungsfeldInfo<string> anlageDerUeberschuesseEfi = BT_LebenEfiFactory.AnlageDerUeberschuesseEfi(lebenProdukt, VersichertePerson, AlleBuzAuspraegungen, AktuellerBenutzer);
                // The factory returns null when no surplus-investment field applies; the group is
                // then added with no child field.
                if (anlageDerUeberschuesseEfi != null)
                {
                    anlageDerUeberschuesseEfi.AddTo(gruppeDetailsAnlageUeberschuesse, new Tuple<BT_Produkt, BT_Person>(lebenProdukt, VersichertePerson), GetWertZvsObj, SetWertInZvsObj);
                }

                versichertePersonGrp.Add(gruppeDetailsAnlageUeberschuesse);
                GruppeNurBeiEntwicklersichtAnzeigen(gruppeDetailsAnlageUeberschuesse, lebenProdukt, false);
            }

            // The button row's third argument is false only when the calculation mode is
            // KatErmittlung.
            BT_ErfassungsfeldInfo weiterEingabenButton = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, true, TAA.Berechnungsmodus != SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Berechnungsmodus.KatErmittlung);
            if (weiterEingabenButton != null)
            {
                versichertePersonGrp.Add(weiterEingabenButton);
            }

            // Erfassungsfeld anlegen und Infos mitgeben
            erfassungsfelder.Add(versichertePersonGrp);

            // Debug-Buttons für WinForms anhängen
            BT_ErfassungsfeldInfo debugButtons = GetDebugButtonsFuerKompaktseite();
            // Debug buttons are a second top-level entry after the person group, and only when the
            // getter returns one.
            if (debugButtons != null)
            {
                erfassungsfelder.Add(debugButtons);
            }
            
            // Runs last, after every field has been built and the person group already sits in the
            // result list.
            MeldungZuGesellschaftEfiHinzufuegen(versichertePersonGrp, lebenProdukt);
            
            return erfassungsfelder;
        }


        /// <summary>
        /// Allgemeine Parameter dieses Produkts
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        private void AddGruppeDetailsAngebotKompakt1(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt)
        {
            // Part 1 of the detail groups; the "1" suffix makes its key differ from parts 2 and 3.
            BT_ErfassungsfeldInfo gruppeDetails = BT_LebenEfiFactory.GruppeDetails;
            gruppeDetails.AddKennzeichen(BT_Kennzeichen.Expander);
            gruppeDetails.Schluessel += "1";
            gruppeDetails.AnzeigeText += " Teil 1";

            // Tarifstufe
            TarifstufeEfiHinzufuegen(gruppeDetails, ref _lebenProdukt);

            // Zahlweise
            ZahlweiseEfiHinzufuegen(gruppeDetails, ref _lebenProdukt);

            // Vorgabe
            VorgabeEfiHinzufuegen(gruppeDetails, ref _lebenProdukt);

            // The group is attached to the caller's group before
            // GruppeNurBeiEntwicklersichtAnzeigen is applied to it.
            _gruppe.Add(gruppeDetails);
            GruppeNurBeiEntwicklersichtAnzeigen(gruppeDetails, _lebenProdukt, false);
        }

        /// <summary>
        /// Dieser Teil ist gescrollt
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>
        private void AddGruppeDetailsAngebotKompakt2(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt)
        {
            // Part 2, key suffix "2", built in the same way as part 1 but with only the Dynamik
            // fields.
            BT_ErfassungsfeldInfo gruppeDetails = BT_LebenEfiFactory.GruppeDetails;
            gruppeDetails.AddKennzeichen(BT_Kennzeichen.Expander);
            gruppeDetails.Schluessel += "2";
            gruppeDetails.AnzeigeText += " Teil 2";

            // Dynamik
            DynamikEfisHinzufuegen(gruppeDetails, ref _lebenProdukt, VoreinstellungenEfiListe, true);

            _gruppe.Add(gruppeDetails);
            GruppeNurBeiEntwicklersichtAnzeigen(gruppeDetails, _lebenProdukt, true);
        }


        /// <summary>
        /// CreateBusinessAndDataServiceAllgemeinErfassungsfelder
        /// </summary>
        /// <param name="_pruefen"></param>
        /// <returns></returns>
        public override List<BT_ErfassungsfeldInfo> GetAllgemeinErfassungsfelder(bool _pruefen)
        {
            // The Benutzer and Voreinstellungen groups are added under the first expander of this
            // list; SetWert reads them back from that same first child.
            List<BT_ErfassungsfeldInfo> allgemeinErfassungsfelder = BT_BasisOF.GetExpanderListeModulUeberschrift(Basis.BT_Basis.GetModul(Daten), false);
            BT_ErfassungsfeldInfo einstellungenErfassungsfeld = allgemeinErfassungsfelder.FirstOrDefault();

            BT_ErfassungsfeldInfo gruppeBenutzer = BT_BasisOF.GetGruppeBenutzersteuerung();
            // Programmeinstellungen sit inside the Benutzersteuerung group, which
            // SetWertTabEinstellungen finds under the key "GruppeBenutzer".
            gruppeBenutzer.Add(GetGruppeProgrammeinstellungen(_pruefen));

            List<BT_ErfassungsfeldInfo> eingabenVoreinstellungen = new List<BT_ErfassungsfeldInfo>
                {
                    gruppeBenutzer,
                    GetGruppeVoreinstellungen(_pruefen)
                };

            einstellungenErfassungsfeld.KindInfos.AddRange(eingabenVoreinstellungen);

            return allgemeinErfassungsfelder;
        }

        /// <summary>
        /// Programmeinstellungen dieser Tarif App
        /// </summary>
        protected override BT_ErfassungsfeldInfo GetGruppeProgrammeinstellungen(bool _pruefen)
        {
            // Each optional field is attached only when its factory returns one. All of them read
            // and write through the Programmeinstellungen delegates, except the manual risk
            // surcharge, which has its own pair.
            BT_ErfassungsfeldInfo gruppeProgrammeinstellungen = BT_LebenEfiFactory.GruppeProgrammeinstellungen;

            //Einstieg Angebot-Plus direkt nach dem Start
            BT_LebenEfiFactory.EinstiegAngebotPlusEFI(AktuellerBenutzer, TAA).AddTo(gruppeProgrammeinstellungen, this.GetWertProgrammeinstellungen, this.SetWertProgrammeinstellungen, true);

            BT_ErfassungsfeldInfo<bool?> beratungsbogenVoreinstellungEfi = BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(Daten, AktuellerBenutzer, AktuellerVermittler);
            if (beratungsbogenVoreinstellungEfi != null)
            {
                beratungsbogenVoreinstellungEfi.AddTo(gruppeProgrammeinstellungen, this.GetWertProgrammeinstellungen, this.SetWertProgrammeinstellungen, true);
            }

            BT_ErfassungsfeldInfo<bool?> scanAntraegeVoreinstellungEfi = BT_LebenEfiFactory.GetScanAntraegeVoreinstellungEfi(AktuellerVermittlerEmailadresse, Voreinstellungsdaten, Programmeinstellung);
            if (scanAntraegeVoreinstellungEfi != null)
            {
                scanAntraegeVoreinstellungEfi.AddTo(gruppeProgrammeinstellungen, this.GetWertProgrammeinstellungen, this.SetWertProgrammeinstellungen, true);
            }

            BT_ErfassungsfeldInfo<bool?> manuellerRisikoZuschlagEFI = BT_LebenEfiFactory.VoreinstellungManuellerRisikozuschlagEFI;
            if (manuellerRisikoZuschlagEFI != null)
            {
                manuellerRisikoZuschlagEFI.AddTo(gruppeProgrammeinstellungen, GetWertVoreinstellungenManuellerRisikozuschlag, SetWertVoreinstellungenManuellerRisikozuschlag, true);
            }

            // Adds the block for incomplete application data to the same group, driven by the
            // program settings and the TAA.
            BT_BasisOF.FuegeBlockUnvollstaendigeAntragsdatenfuerSchnellerePolicierungHinzu(gruppeProgrammeinstellungen, Programmeinstellung, TAA);

            return gruppeProgrammeinstellungen;
        }

        /// <summary>
        /// im "Reiter" Benutzersteuerung angezeigte allgemeine 'Voreinstellungen'
        /// </summary>
        protected override BT_ErfassungsfeldInfo GetGruppeVoreinstellungen(bool _pruefen)
        {
            // The preset fields are built on the preset calculator, not on the current case, so
            // editing them changes only the stored presets.
            BT_ErfassungsfeldInfo gruppeVoreinstellungen = BT_LebenEfiFactory.GruppeVoreinstellungen;

            // The property returns the same instance on every call after the first, with the
            // current user copied onto it.
            BT_BerufsunfaehigkeitRechner rechnerFuerVoreinstellungen = RechnerFuerVoreinstellungen;

            BT_Elementarprodukt hv = rechnerFuerVoreinstellungen.LebenElementarProduktHV;
            BT_Produkt lebenProdukt = rechnerFuerVoreinstellungen.LebenProdukt;

            // The start date is reset to the default start before the group is built, so fields
            // that depend on the start see the preset start and not an old value.
            hv.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(hv);
            // The preset list argument is null here: these fields define the presets and do not
            // take their defaults from them.
            BT_ErfassungsfeldInfo versicherungsschutzGrp = rechnerFuerVoreinstellungen.GetGruppeVersicherungsschutzBU(ref lebenProdukt, null, _pruefen);
            if (versicherungsschutzGrp != null) gruppeVoreinstellungen.Add(versicherungsschutzGrp);

            BT_ErfassungsfeldInfo ueberschussInvestementAnlageGrp = rechnerFuerVoreinstellungen.GetGruppeUeberschussInvestmentanlage(ref lebenProdukt, null, _pruefen);
            // As on the product pages, an empty surplus/investment group is left out.
            if (ueberschussInvestementAnlageGrp != null && ueberschussInvestementAnlageGrp.KindInfos.Count > 0)
            {
                gruppeVoreinstellungen.Add(ueberschussInvestementAnlageGrp);
            }

            gruppeVoreinstellungen.Add(GetVoreinstellungenVerkaufskonzepte(_pruefen));

            // The output group is built from the preset calculator under the key "Allgemein".
            BT_ErfassungsfeldInfo angebotsausgabeEinstellung = GetGruppeAngebotsausgabe(rechnerFuerVoreinstellungen, null, "Allgemein");
            gruppeVoreinstellungen.Add(angebotsausgabeEinstellung);

            // The reset button row is optional and only added when the getter returns one.
            BT_ErfassungsfeldInfo zuruecksetzenButton = GetButtonZeileZuruecksetzen();
            if (zuruecksetzenButton != null)
            {
                gruppeVoreinstellungen.Add(zuruecksetzenButton);
            }

            return gruppeVoreinstellungen;
        }

        /// <summary>
        /// Builds the preset group for the SH and TA6 sales concepts. Each of the two fields goes
        /// through the same steps. If the user holds the matching "nichtVorbelegen" right, the
        /// preset is forced to false, the default becomes false, and a hint plus read-only flag are
        /// added. Otherwise the concept's allowance is checked; when it fails, the preset is set to
        /// false and the field becomes read-only with the first removal message.
        /// </summary>
        private BT_ErfassungsfeldInfo GetVoreinstellungenVerkaufskonzepte(bool _pruefen)
        {
            BT_ErfassungsfeldInfo gruppeVoreinVerkaufsKonzepte = BT_LebenEfiFactory.GruppeVoreinVerkaufsKonzepteEFI;

            BT_BerufsunfaehigkeitRechner rechnerFuerVoreinstellungen = RechnerFuerVoreinstellungen;

            BT_Produkt lebenProdukt = rechnerFuerVoreinstellungen.LebenProdukt;
            // The insured person is taken from the preset calculator's partner list, so the checks
            // below run against preset data.
            BT_Person versichertePerson = lebenProdukt.GetVersichertePersonHV(rechnerFuerVoreinstellungen.PartnerListe);
            // SH
            BT_ErfassungsfeldInfo<bool?> voreinstellungSchnellHilfeEFI = BT_LebenEfiFactory.VoreinstellungSchnellHilfeEFI;
            // Voreinstellungen zu allen Konzepten
            if (voreinstellungSchnellHilfeEFI != null)
            {
                // The user right decides before any allowance check, so the allowance test is
                // skipped entirely for such users.
                if (Basis.BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.L_SHnichtVorbelegen, rechnerFuerVoreinstellungen.AktuellerBenutzer))
                {
                    Voreinstellungsdaten.SH = false;
                    voreinstellungSchnellHilfeEFI.StandardWert = false;
                    voreinstellungSchnellHilfeEFI.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.HinweisText, "Voreinstellung in dieser Sonderversion nicht möglich."));
                    voreinstellungSchnellHilfeEFI.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
                else
                {
                    List<IBT_Meldung> entfernungsMeldungen = new List<IBT_Meldung>();

                    // Product and person come from the preset calculator, while the tariff limits,
                    // BUZ variants and user right come from this calculator.
                    if (!BT_ZVS_SH.SHErlaubt(lebenProdukt, versichertePerson, BT_ZVSInfo.ZVSErlaubt(lebenProdukt, TarifBegrenzungen), AlleBuzAuspraegungen, entfernungsMeldungen, IstBUkompass, Basis.BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.FA_SchulunfaehigkeitTaetigkeitslisteEingeschraenkt, AktuellerBenutzer)))
                    {
                        Voreinstellungsdaten.SH = false;

                        // Only the first removal message is shown, even if SHErlaubt produced
                        // several.
                        if (entfernungsMeldungen.Count() > 0)
                        {
                            voreinstellungSchnellHilfeEFI.AddMeldung(entfernungsMeldungen.FirstOrDefault());
                        }
                        voreinstellungSchnellHilfeEFI.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                }

                // The field is attached in every branch; in the blocked branches it is only
                // read-only, not removed.
                voreinstellungSchnellHilfeEFI.AddTo(gruppeVoreinVerkaufsKonzepte, GetWertVoreinstellungenVerkaufskonzepte, SetWertInVerkaufskonzepte, true);
            }

            BT_ErfassungsfeldInfo<bool?> voreinstellungKrankenTageGeldEFI = BT_LebenEfiFactory.VoreinstellungKrankenTageGeldEFI;

            if (voreinstellungKrankenTageGeldEFI != null)
            {
                if (Basis.BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.L_TA6nichtVorbelegen, rechnerFuerVoreinstellungen.AktuellerBenutzer))
                {
                    Voreinstellungsdaten.TA6 = false;
                    voreinstellungKrankenTageGeldEFI.StandardWert = false;
                    voreinstellungKrankenTageGeldEFI.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.HinweisText, "Voreinstellung in dieser Sonderversion nicht möglich."));
                    voreinstellungKrankenTageGeldEFI.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
                else
                {
                    IBT_Meldung entfernungsMeldung;

                    // The TG6 check reports why it fails through an out message, which may be
                    // null, hence the null test before it is attached.
                    if (!
                        new BT_ZVS_TG6(TAA, lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe,
                                        GetModul(null)).IstKrankentagegeldTG6Erlaubt(versichertePerson, out entfernungsMeldung))
                    {
                        Voreinstellungsdaten.TA6 = false;

                        if (entfernungsMeldung != null)
                        {
                            voreinstellungKrankenTageGeldEFI.AddMeldung(entfernungsMeldung);
                        }
                        voreinstellungKrankenTageGeldEFI.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                }

                // As with SH, the Krankentagegeld field is always attached and writes through
                // SetWertInVerkaufskonzepte.
                voreinstellungKrankenTageGeldEFI.AddTo(gruppeVoreinVerkaufsKonzepte, GetWertVoreinstellungenVerkaufskonzepte, SetWertInVerkaufskonzepte, true);
            }

            return gruppeVoreinVerkaufsKonzepte;
        }

        /// <summary>
        /// CreateBusinessAndDataServiceAngebotPlusErfassungsfelder
        /// </summary>
        /// <param name="_pruefen"></param>
        /// <returns></returns>
        public override List<BT_ErfassungsfeldInfo> GetAngebotPlusErfassungsfelder(bool _pruefen = false)
        {
            // The message list is cleared first on this page; the compact page does not clear it.
            Meldungen.Clear();
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(this.Antrag);

            List<BT_ErfassungsfeldInfo> erfassungsfelder = new List<BT_ErfassungsfeldInfo>();

            WarSchonAufProdukt = true;

            BT_Produkt lebenProdukt = LebenProdukt;

            // The person is looked up from the main insurance and the partner list. The
            // Zusatzversicherungen group and the risk surcharge use this person, while the
            // personal data expander uses the VersichertePerson property.
            BT_Person versichertePerson = lebenProdukt.GetHauptVersicherung().GetVersichertePerson(PartnerListe);
            BT_ErfassungsfeldInfo lebenProdukExpander
                = BT_BasisOF.GetExpanderModulUeberschrift(Basis.BT_Basis.GetModul(Daten), false, KundeAlsPerson);
            
            lebenProdukExpander.Add(GetPersonendatenExpander(_pruefen));

            // Versicherungsschutz BU
            BT_ErfassungsfeldInfo versicherungsschutzGrp = GetGruppeVersicherungsschutzBU(ref lebenProdukt, VoreinstellungenEfiListe, _pruefen);
            // Unlike on the compact page, this group is added even if the getter returns it empty.
            lebenProdukExpander.Add(versicherungsschutzGrp);

            // Ueberschuss / Investmentanlage
            if (BT_BUProduktlinieInfo.GruppeUeberschussInvestmentanlageAnzeigen(lebenProdukt))
            {
                // The surplus/investment group depends on the product line check only; an empty
                // group is not filtered out here.
                lebenProdukExpander.Add(GetGruppeUeberschussInvestmentanlage(ref lebenProdukt, VoreinstellungenEfiListe, _pruefen));
            }

            // Zusatzversicherungen
            lebenProdukExpander.Add(GetGruppeZusatzversicherungenBU(lebenProdukt, versichertePerson));

            //Manueller Risikozuschlag
            FuegeGruppeManuellerRisikozuschlagHinzu(lebenProdukt, versichertePerson, lebenProdukExpander, _pruefen);

            // Erfassungsfeld anlegen und Infos mitgeben
            erfassungsfelder.Add(lebenProdukExpander);

            // The third argument is always false on this page, whatever the calculation mode.
            BT_ErfassungsfeldInfo weiterEingabenButton = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, true, false);
            if (weiterEingabenButton != null)
            {
                //Der Button muß in der äußersten Gruppe liegen, damit der Grüne Pfeil auch StepByStep funktioniert
                //Sonst ginge er rückwärts
                lebenProdukExpander.Add(weiterEingabenButton);
            }

            // Debug-Buttons für WinForms anhängen
            BT_ErfassungsfeldInfo debugButtons = GetDebugButtonsFuerAngebotPlusReiter();
            if (debugButtons != null)
            {
                erfassungsfelder.Add(debugButtons);
            }

            // As on the compact page, the company message is attached after the whole expander has
            // been filled.
            MeldungZuGesellschaftEfiHinzufuegen(lebenProdukExpander, lebenProdukt);
            
            return erfassungsfelder;
        }


        /// <summary>
        /// Expander mit den Personendaten der versicherten Person
        /// </summary>
        /// <returns></returns>
        private BT_ErfassungsfeldInfo GetPersonendatenExpander(bool _pruefen)
        {
            //Felder für die einzelnen Personen
            BT_ErfassungsfeldInfo personendatenExpander = BT_LebenEfiFactory.PersonendatenExpander;
            // Both the outer personal data expander and the inner person group carry the Expander
            // flag, so each can collapse on its own.
            personendatenExpander.AddKennzeichen(BT_Kennzeichen.Expander);

            // The insured person stands for the customer here; all person fields in this expander
            // write into it.
            BT_Person kunde = VersichertePerson;

            // Versicherte Personen
            BT_ErfassungsfeldInfo versichertePersonGrp = BT_LebenEfiFactory.GetGruppeVersichertePersonEFI(kunde, null);
            versichertePersonGrp.AddKennzeichen(BT_Kennzeichen.Expander);

            // Geburtstag versichtertePerson
            GeburtsdatumEfiHinzufuegen(versichertePersonGrp, kunde);

            // Angaben zu Beruf/ ausgeübte Tätigkeit
            AngabenBerufsstandAusgeuebteTaetigkeitScoring(kunde, LebenProdukt, _pruefen, ref versichertePersonGrp);

            // Same condition as on the compact page, but this page builds the question through
            // NikotinkonsumFrageHinzufuegenBU so a hint can be attached to it.
            if (this.LebenProdukt.GetHauptVersicherung().IstRisikoversicherung() && VersichertePerson.IstBerufSchuelerStudentSchuelerBu())
            {
                BT_ErfassungsfeldInfo<bool?> nikotinkonsumFrage = NikotinkonsumFrageHinzufuegenBU();

                // Hier wird die Meldung mit Hilfe eines Parameters je nach 
                // dem, ob der entsprechende Tarif vorhanden ist, angezeigt oder nicht.
                if (!Basis.BT_Basis.IstTarifVorhanden(BT_Tarifezugriff.L_BUHinweistextNikotinkonsumAusblenden, AktuellerBenutzer))
                {
                    string meldungsText = "Bitte beachten Sie die ausführliche Erläuterung in der nebenstehenden PDF-Datei!";
                    nikotinkonsumFrage.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.AlleBuzRisikogruppeMitFSM, meldungsText));
                }
                // The nicotine field is bound to the person delegates, so its value lands in
                // VersichertePerson.
                nikotinkonsumFrage.AddTo(versichertePersonGrp, VersichertePerson, getWertPersonObj, setWertPersonObj);
            }


            // baue Personen-Gruppe ein
            BT_ErfassungsfeldInfo gruppeVersichertePerson = versichertePersonGrp;
            // The person group is nested inside the expander before the optional debug buttons,
            // which come last.
            personendatenExpander.Add(gruppeVersichertePerson);

            BT_ErfassungsfeldInfo debugButtons = GetDebugButtonsFuerEinstellungenAngebotPlus();
            if (debugButtons != null)
            {
                personendatenExpander.Add(debugButtons);
            }
            return personendatenExpander;
        }


        /// <summary>
        /// Erzeugt die UI-Elemente für die Vorgabeart. Hier kann der Nutzer zwischen 
        /// dem Beitrag und der Versicherungssumme auswählen, die er als geforderten Wert
        /// definieren will.
        /// </summary>
        /// <param name="_gruppe">Das InfoElement, an das die Elemente als Unterelemente angehängt werden sollen</param>
        /// <param name="_produkt">Das zugehörige Produkt-Element aus der Bipro-DM</param>
        protected override void VorgabeEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _produkt)
        {
            // The preset calculator never shows the Vorgabe combo box.
            if (IstVoreinstellungBl)
                return;

            // Which Vorgabe kinds are offered depends on the product, on whether a premium deposit
            // is allowed and on whether the call comes from a serial offer.
            IEnumerable<BT_AuswahlEintrag<string>> vorgabeArtListe
              = BT_VorgabeArtInfo.VorgabeListeBU(_produkt, BeitragsdepotErlaubt(_produkt), AufrufAusSerienangebot);

            if (vorgabeArtListe.Any())
            {
                // The combo box defaults to the first offered entry and writes its choice through
                // the Versicherungsschutz setter.
                BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt
                  (BT_ErfassungsfeldFabrik.InfoComboBoxUpdate("VorgabeArt", "Vorgabe", vorgabeArtListe.ToList())
                   , _gruppe
                   , ref _produkt
                   , getWertVersicherungsschutzObj
                   , vorgabeArtListe.FirstOrDefault().Schluessel
                   , setWertInVersicherungsschutz);
            }
            else
            {
                // With no option, no field is shown and FuelleBipro is still called, with an empty
                // key.
                BT_VorgabeArtInfo.FuelleBipro("", _produkt);
            }
        }

        /// <summary>
        /// Erzeugt die UI-Elemente für ein Produkt, bei dem der Vorgabewert einen
        /// definierten Wert braucht
        /// </summary>
        /// <param name="_gruppe">Das InfoElement, an das die Elemente als Unterelemente angehängt werden sollen</param>
        /// <param name="_lebenProdukt">Das zugehörige Produkt-Element aus der Bipro-DM</param>
        /// <param name="_pruefen">True, wenn der Nutzer etwas eingegeben hat</param>
        /// <param name="_anzeigetext">Der Anzeigetext des InfoElements</param>
        protected override void VorgabeWertEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt, bool _pruefen, string _anzeigetext = null, bool _updateNoetig = false)
        {
            // Lower limit for a monthly BU rent; for an annual rent it is multiplied by 12, giving
            // 600.
            const int mindestMonatsrenteEuro = 50;

            // The preset calculator gets no Vorgabe value field, just as it gets no Vorgabe combo
            // box.
            if (IstVoreinstellungBl)
                return;

            if (_lebenProdukt == null)
                return;

            BT_Person versichertePerson = VersichertePerson;

            BT_ErfassungsfeldInfo<decimal?> vorgabeWertEfi = BT_LebenEfiFactory.VorgabewertEfi(_lebenProdukt);

            // Passes the caller's update flag on to the field; the caller's caption replaces the
            // factory caption only when it is non-empty.
            vorgabeWertEfi.UpdateNoetig = _updateNoetig;
            if (!string.IsNullOrEmpty(_anzeigetext))
            {
                vorgabeWertEfi.AnzeigeText = _anzeigetext;
            }

            // The key of the current Vorgabe kind, or the empty string when the product has none;
            // the comparisons below go by this key.
            BT_VorgabeArtInfo vorgabeArt = BT_VorgabeArtInfo.Create(_lebenProdukt);
            string inhaltVorgabeWertArt = "";
            if (vorgabeArt != null)
            {
                inhaltVorgabeWertArt = vorgabeArt.Schluessel;
            }
            
            //Risiko-LV
            if (inhaltVorgabeWertArt == BT_VorgabeArtInfo.Versicherungssumme.Schluessel
                && _lebenProdukt.IstBUMitRisikoLV())
            {
                // For a BU with risk LV whose Vorgabe is the sum insured, the field defaults to
                // the risk LV default value.
                vorgabeWertEfi.StandardWert = BT_Vorgabewert.VorbelegungRisikoLV;
            }

            // May be null; the rent limits below are only set when it is present.
            BT_ArbeitskraftAbsicherung arbeitAbs = _lebenProdukt.GetArbeitskraftAbsicherungHV();

            // True for an annual rent, in which case the monthly limits below are multiplied by
            // 12.
            bool rente = (inhaltVorgabeWertArt == BT_VorgabeArtInfo.JahresrenteGarantiertArbeitskraftAbsicherung.Schluessel);
            bool grenzenGesetzt = false;

            // Sonderfall: BU-Rente soll eingegeben werden (nicht hinterer Bereich, kann nur 
            // bei Selbständigen vorkommen
            if (inhaltVorgabeWertArt == BT_VorgabeArtInfo.MonatlicheBURenteGarantiert.Schluessel
                || inhaltVorgabeWertArt == BT_VorgabeArtInfo.JahresrenteGarantiertArbeitskraftAbsicherung.Schluessel)
            {
                // Only a self-employed BU gets the rent limits in this block. Every other product
                // falls through to the general limits from BT_Vorgabewert.
                if (_lebenProdukt.IstBUSelbstaendig())
                {
                    if (arbeitAbs != null)
                    {
                        // Example: Min starts at 50 and Max at the monthly cap from MaxMtlBuRente,
                        // say 2000; for an annual rent both become 600 and 24000.
                        vorgabeWertEfi.Min = mindestMonatsrenteEuro;

                        // The occupation-based cap is compared with Max below to find out whether
                        // the occupation caused the limit, which decides the error text.
                        decimal? buzMaxRenteAusBeruf = BT_BuzRenteEurVorgabe.GetBuzMaxRenteAusBeruf(versichertePerson, arbeitAbs.IstKomfortvariante());
                        vorgabeWertEfi.Max = BT_BuzRenteEurVorgabe.MaxMtlBuRente(versichertePerson, arbeitAbs, AktuellerBenutzer);

                        if (rente)
                        {
                            vorgabeWertEfi.Min *= 12;
                            vorgabeWertEfi.Max *= 12;
                        }

                        // The minimum error text uses Min after any scaling, so an annual rent
                        // reports 600.
                        vorgabeWertEfi.MinFehlerText = string.Format(LebenBasis.Properties.Resources.FehlerMinWert,
                                                       vorgabeWertEfi.AnzeigeText,
                                                       vorgabeWertEfi.Min, vorgabeWertEfi.Einheit);

                        // Max is shown with thousands grouping and no decimals, using the
                        // separators of the current culture.
                        string maxWert = vorgabeWertEfi.Max.Value.ToString("#,##0");

                        // The occupation cap is scaled the same way before comparing: with a cap
                        // of 2000 and an annual rent, Max must equal 24000 for a specific text to
                        // be chosen.
                        if (buzMaxRenteAusBeruf.HasValue && vorgabeWertEfi.Max == (rente ? buzMaxRenteAusBeruf * 12 : buzMaxRenteAusBeruf))
                        {
                            // Four texts cover annual or monthly rent crossed with whether the
                            // person is Azubi_SchuelerudStudent.
                            SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Berufsstatus? berufsstatus = versichertePerson.GetBerufsstatus();

                            if (rente
                                && berufsstatus == SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Berufsstatus.Azubi_SchuelerudStudent)
                            {
                                vorgabeWertEfi.MaxFehlerText = string.Format(LebenBasis.Properties.Resources.FehlerMaxJahresrenteAzubi,
                                                         maxWert, vorgabeWertEfi.Einheit);
                            }
                            else if (rente)
                            {
                                vorgabeWertEfi.MaxFehlerText = string.Format(LebenBasis.Properties.Resources.FehlerMaxJahresrenteBeruf,
                                                        maxWert, vorgabeWertEfi.Einheit);
                            }
                            else if (berufsstatus == SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Berufsstatus.Azubi_SchuelerudStudent)
                            {
                                vorgabeWertEfi.MaxFehlerText = string.Format(LebenBasis.Properties.Resources.FehlerMaxMonatsrenteAzubi,
                                                        maxWert, vorgabeWertEfi.Einheit);
                            }
                            else
                            {
                                vorgabeWertEfi.MaxFehlerText = string.Format(LebenBasis.Properties.Resources.FehlerMaxMonatsrenteBeruf,
                                                        maxWert, vorgabeWertEfi.Einheit);
                            }
                        }
                        // Falls back to the generic maximum text when no occupation-specific text
                        // was chosen above.
                        if (vorgabeWertEfi.MaxFehlerText == null)
                        {
                            vorgabeWertEfi.MaxFehlerText = string.Format(LebenBasis.Properties.Resources.FehlerMaxWert,
                                                      vorgabeWertEfi.AnzeigeText,
                                                      maxWert, vorgabeWertEfi.Einheit);
                        }
                    }

                    // A default of 0 is turned into null so the field starts empty instead of
                    // showing zero.
                    if (vorgabeWertEfi.StandardWert == 0)
                        vorgabeWertEfi.StandardWert = null;

                    // Set for every self-employed BU with a rent Vorgabe, even when arbeitAbs is
                    // null; in that case this method sets no Min or Max at all.
                    grenzenGesetzt = true;
                }
            }

            // The general limits come from BT_Vorgabewert, built from product, tariff limits,
            // user, partners and module.
            if (!grenzenGesetzt)
            {
                BT_Vorgabewert vorgabeWert = new BT_Vorgabewert(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                vorgabeWertEfi.Min = vorgabeWert.MinWert;
                vorgabeWertEfi.Max = vorgabeWert.MaxWert;
            }

            // The value field is bound to the Versicherungsschutz delegates, with the product by
            // ref like the other Vorgabe fields.
            vorgabeWertEfi.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
        }

        /// <summary>
        /// Vertrieb: GetAngebotErfassungsfelder
        /// </summary>
        /// <param name="_pruefen"></param>
        /// <returns></returns>
        public override List<BT_ErfassungsfeldInfo> GetProduktErfassungsfelder(bool _pruefen = false)
        {
            // The sales product page is exactly the Angebot-Plus page.
            return GetAngebotPlusErfassungsfelder(_pruefen);
        }

        /// <summary>
        /// Liefert die in der Tabstruktur aufgehängten Gruppen, versehen mit soviel Daten 
        /// wie bekannt
        /// </summary>
        /// <param name="_tabSchluessel">'Allgemein', 'Ausgabe', 'Antrag', 'Gesundheit', 'Abschluss'; 
        ///  alle anderen Schlüssel werden vom Basisrechner behandelt</param>
        /// <param name="_pruefen"></param>
        /// <returns></returns>
        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            BT_ErfassungsfeldInfo tabInfo = null;
            try
            {
                // The five keys handled here build a fresh tab holder around the matching builder;
                // any other key goes to the base calculator.
                switch (_tabSchluessel)
                {
                    case "Allgemein":
                        tabInfo = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Einstellungen",
                            KindInfos = GetAllgemeinErfassungsfelder(_pruefen)
                        };
                        break;
                        
                    case "Ausgabe":
                        tabInfo = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Ausgabe",
                            KindInfos = GetAusgabeErfassungsfelder(_pruefen)
                        };
                        break;

                    case "Antrag":
                        // The Antrag tab is flagged as an expander.
                        tabInfo = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Antrag",
                            Kennzeichen = BT_Kennzeichen.Expander,
                            KindInfos = GetAntragErfassungsfelder(_pruefen)
                        };
                        break;

                    case "Gesundheit":
                        // Gesundheit combines two flags, Expander and
                        // GesundheitsPruefungBeiWeiter.
                        tabInfo = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Gesundheit",
                            KindInfos = GetGesundheitErfassungsfelder(_pruefen),
                            Kennzeichen = BT_Kennzeichen.Expander | BT_Kennzeichen.GesundheitsPruefungBeiWeiter
                        };
                        break;

                    case "Abschluss":
                        tabInfo = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Abschluss",
                            KindInfos = GetAbschlussErfassungsfelder(_pruefen)
                        };
                        break;

                    default:
                        // Tabs from the base calculator also pass through the SGU handling, which
                        // may add a module switch button to them.
                        tabInfo = base.GetTabErfassungsfeld(_tabSchluessel, _pruefen);
                        SonderbehandlungWegenSGU(tabInfo);
                        break;
                }

                // An unknown key gives a null tab, which becomes an ArgumentException; the catch
                // below wraps it, so callers only ever see a BT_Exception.
                if (tabInfo == null)
                {
                    throw new ArgumentException("SYRIVO.Net.BL.LebenOF.Rechner.BU.GetTabErfassungsfeld: ungültiger _tabSchluessel <" + _tabSchluessel + ">");
                }

                // JSON info is added only when the calculator runs in JSON mode, after the tab has
                // been fully built.
                if (this.Json)
                    BT_DMSchnittstelleJson.AddJsonInfo(tabInfo, true);

                return tabInfo;
            }
            catch (Exception ex)
            {
                // Every failure while building a tab is logged under the Calc area and passed on
                // as a BT_Exception with the original as inner exception.
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Calc, ex), ex);
            }
        }

        /// <summary>
        ///  besorgt das Füllen der Datenstruktur (BIPRO-DM) zum Produkt aus der Liste 
        ///  der Erfassungsfelder in die BIPRO-DM
        /// </summary>
        /// <param name="_erfassungInfos">die 'Input-Parameter' der Rechnung</param>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            try
            {
                // A null or empty list changes nothing and also skips the final base-value step.
                if (_erfassungInfos == null || _erfassungInfos.Count < 1) return;

                // Basiswerte setzen
                BT_BasisOF basisOF = new BT_BasisOF(Daten);
                // The keys match the tab keys of GetTabErfassungsfeld plus "AngebotAngebotPlus"
                // for the offer pages; other keys pass through the switch unhandled.
                foreach (BT_ErfassungsfeldInfo _erfassungInfo in _erfassungInfos)
                {
                    // Parent/child links are restored first, since the setters below walk the
                    // tree.
                    _erfassungInfo.SetElternKindBeziehung();
                    switch (_erfassungInfo.Schluessel)
                    {
                        case "Allgemein":
                            // Reads the children of the first child, mirroring
                            // GetAllgemeinErfassungsfelder, which places both settings groups
                            // inside the first expander.
                            SetWertTabEinstellungen(_erfassungInfo.KindInfos.FirstOrDefault().KindInfos);
                            continue;
                        case "AngebotAngebotPlus":
                            // Outside Angebot-Plus the offer tab holds compact groups, and each
                            // group's children go to the compact setter.
                            if (!TAA.IstAngebotPlus())
                            {
                                foreach (BT_ErfassungsfeldInfo erfassungsfeldInfo in _erfassungInfo.KindInfos)
                                {
                                    SetWertTabAngebotKompakt(erfassungsfeldInfo.KindInfos);
                                }

                                // If the "ButtonWeitereEingaben" field appears among the updated
                                // entries, the TAA is switched to expert calculation mode after
                                // the values are written.
                                if (_erfassungInfos.SucheEfiMitAktualisiertenKindInfos("ButtonWeitereEingaben", false) != null)
                                {
                                    SetzeBerechnungsmodusAufExperte(TAA);
                                }
                            }
                            else if (TAA.IstAngebotPlus())
                            { SetWertTabAngebotPlus(_erfassungInfo.KindInfos); }
                            continue;

                        case "Ausgabe":
                            // Ausgabe is written from the first child's children, and the
                            // application questions are cleaned up right afterwards.
                            SetWertTabAusgabe(_erfassungInfo.KindInfos.FirstOrDefault().KindInfos);
                            BereinigeAntragsFragen();
                            continue;


                        case "Gesundheit":
                            // Gesundheit and Antrag share the same setter.
                            SetWertAntrag(_erfassungInfo.KindInfos);
                            continue;

                        case "Antrag":
                            SetWertAntrag(_erfassungInfo.KindInfos);
                            continue;

                        case "Abschluss":
                            // Abschluss is left to the base calculator.
                            base.SetWert(_erfassungInfo.KindInfos);
                            continue;
                    }
                }
                // Runs after all tabs with the complete list, including entries whose key matched
                // no case.
                basisOF.SetWert(_erfassungInfos, LebenProdukt);
            }
            catch (Exception ex)
            {
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Calc, ex), ex);
            }
        }

        /// <summary>
        /// Setzt die Einstellungen aus den Eingabefeldern, des Reiters: Einstellungen
        /// </summary>
        private void SetWertTabEinstellungen(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            // Null or empty lists are ignored, as in SetWert.
            if (_erfassungInfos == null || _erfassungInfos.Count < 1) return;

            // Programmeinstellungen
            foreach (BT_ErfassungsfeldInfo _erfassungInfo in _erfassungInfos)
            {
                _erfassungInfo.SetElternKindBeziehung();
                switch (_erfassungInfo.Schluessel)
                {
                    // The three keys are treated alike: each child goes to
                    // SetWertVoreinstellungen, which dispatches again on the child's own key.
                    case "GruppeBenutzer":
                    case "nld_varx1":
                    case "GruppeVoreinstellungen":
                        foreach (BT_ErfassungsfeldInfo erfassungsfeldInfo in _erfassungInfo.KindInfos)
                        {
                            SetWertVoreinstellungen(erfassungsfeldInfo);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Alle Felder zu den Ergebnissen
        /// </summary>
        /// <param name="_erfassungInfos"></param>
        private void SetWertTabAngebotKompakt(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            // A null or empty list writes nothing and creates no person.
            if (_erfassungInfos == null || _erfassungInfos.Count < 1) return;

            // Kunden-Daten
            BT_Person kunde = KundeAlsPerson;
            // When no insured person exists yet, one is created, added to the TAA and stored as
            // VersichertePerson, so the person setters below have a target.
            BT_Person person = VersichertePerson;

            // temporär für setWertPerson
            if (person == null)
            {
                person = TAA.NeuePersonErstellenUndHinzufuegen();
                VersichertePerson = person;
            }

            BT_Produkt lebenProdukt = LebenProdukt;
            // The main insurance is taken once before the loop; EndAlter and the SH list read its
            // Endalter after writing.
            BT_Elementarprodukt hv = lebenProdukt.GetHauptVersicherung();
            
            foreach (BT_ErfassungsfeldInfo _erfassungInfo in _erfassungInfos)
            {
                _erfassungInfo.SetElternKindBeziehung();
                switch (_erfassungInfo.Schluessel)
                {
                    case "GebDat":
                        // The minor handling runs before the birth date is written and may swap
                        // person and kunde; the birth-date follow-up on the main insurance runs
                        // after it.
                        SonderbehandlungBeiMinderjaehrigemVP(_erfassungInfo, ref person, ref kunde);
                        setWertPerson(_erfassungInfo, person);
                        SonderbehandlungBeiAenderungGebDat(_erfassungInfo, hv);
                        break;

                    case "Berufsstand":
                        // The previous StellungImBeruf is kept as text before writing. When it was
                        // set and the new value differs, for example A before and B after, the
                        // technical flag "AenderungStellung" is set to "true". A first entry where
                        // none existed sets no flag.
                        string stellungImBerufErster = "";
                        if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
                        {
                            stellungImBerufErster = person.Berufstaetigkeit.StellungImBeruf.Wert.ToString();
                        }

                        setWertPerson(_erfassungInfo, person);

                        if (!string.IsNullOrEmpty(stellungImBerufErster) && (person.Berufstaetigkeit != null)
                            && (person.Berufstaetigkeit.StellungImBeruf != null)
                             && stellungImBerufErster != person.Berufstaetigkeit.StellungImBeruf.Wert.ToString())
                        {
                            TechnischeDaten.SetzeWertZuSchluessel("AenderungStellung", "true");
                        }
                        break;

                    case "Beruf":
                    case "BerufsstandSonstigesFreitext":
                    case "HoechsteBerufsausbildung":
                    case "HoechsterBildungsabschluss":
                    case "AnteilBuerotaetigkeit":
                    case "Leitungsfunktion":
                    case "Nikotinkonsum":
                        // These keys go directly into the person.
                        setWertPerson(_erfassungInfo, person);
                        break;

                    case "VorgabeWert":
                    case "EndalterDauer":
                    case "Dauer":
                        // These keys go into the Versicherungsschutz of the product.
                        setWertInVersicherungsschutz(_erfassungInfo, ref lebenProdukt);
                        break;

                    case "EndAlter":
                        // After the end age is written, the SH end age and the BUZ premium waiver
                        // end age are aligned with the main insurance's end age.
                        setWertInVersicherungsschutz(_erfassungInfo, ref lebenProdukt);
                        BT_ZVS_SH.SetEndalter(hv.Endalter, person, lebenProdukt, lebenProdukt.GetSchnellHilfeSHOderSHR(person), AktualisiereEndalterFuerElementarprodukt);
                        SetBuzEndalterBeitragsbefreiung(hv.Endalter, lebenProdukt, person, AlleBuzAuspraegungen);
                        break;

                    case "BuzLeistungsumfang":
                    case "BuzVorgabeBuRente":
                    case "KrankentagegeldJN":
                    case "KrankentagegeldVorgabewert":
                        {
                            // These keys write into the ZVS data of this person through the
                            // product/person tuple.
                            Tuple<BT_Produkt, BT_Person> produktUndVersichertePerson = new Tuple<BT_Produkt, BT_Person>(lebenProdukt, person);
                            SetWertFuerPersonInZVS(_erfassungInfo, produktUndVersichertePerson);
                            break;
                        }
                    case "SchnellHilfeVorgabewertListe":
                        {
                            Tuple<BT_Produkt, BT_Person> produktUndVersichertePerson = new Tuple<BT_Produkt, BT_Person>(lebenProdukt, person);
                            // A change to the SH list triggers the same end age alignment as a
                            // change of EndAlter.
                            SetWertFuerPersonInZVS(_erfassungInfo, produktUndVersichertePerson);

                            BT_ZVS_SH.SetEndalter(hv.Endalter, person, lebenProdukt, lebenProdukt.GetSchnellHilfeSHOderSHR(person), AktualisiereEndalterFuerElementarprodukt);
                            SetBuzEndalterBeitragsbefreiung(hv.Endalter, lebenProdukt, person, AlleBuzAuspraegungen);
                            break;
                        }

                    default:
                        // Any key not named above is passed to the Versicherungsschutz setter.
                        setWertInVersicherungsschutz(_erfassungInfo, ref lebenProdukt);
                        break;
                }
            }
        }

        /// <summary>
        /// Alle Felder zu den Ergebnissen
        /// </summary>
        /// <param name="_erfassungInfos"></param>
        private void SetWertTabAngebotPlus(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1) return;

            // The person group is looked up among the updated entries and written with the compact
            // setter first.
            BT_ErfassungsfeldInfo gruppeVersichertePersonEFI = _erfassungInfos.SucheEfiMitAktualisiertenKindInfos("GruppeVersichertePerson", false);
            if (gruppeVersichertePersonEFI != null) 
            {
                SetWertTabAngebotKompakt(gruppeVersichertePersonEFI.KindInfos); 
            }

            // Afterwards every top-level entry also goes through SetWertProdukt on the current
            // product.
            foreach (BT_ErfassungsfeldInfo _erfassungInfo in _erfassungInfos)
            {
                _erfassungInfo.SetElternKindBeziehung();
                SetWertProdukt(_erfassungInfo, LebenProdukt);
            }
        }

        /// <summary>
        /// Setzt den Benutzerspezifischen Teil der Voreinstellungen
        /// </summary>
        /// <param name="_erfassungInfo"></param>
        private void SetWertVoreinstellungen(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo == null) return;

            // Keys follow the groups that GetGruppeProgrammeinstellungen and
            // GetGruppeVoreinstellungen build.
            switch (_erfassungInfo.Schluessel)
            {
                case "GruppeProgrammeinstellungen":
                    {
                        foreach (BT_ErfassungsfeldInfo erfassungsfeldInfo in _erfassungInfo.KindInfos)
                        {
                            SetWertProgrammeinstellungen(erfassungsfeldInfo);
                        }
                        break;
                    }
                case "GruppeVersicherungsschutz":
                case "GruppeUeberschussbeteiligungInvestmentanlage":

                    // The group's values are first stored in this calculator's preset list, and
                    // that list is then handed to the preset calculator, so both work with the
                    // same list.
                    VoreinstellungslisteBefuellen(_erfassungInfo);
                    BT_BerufsunfaehigkeitRechner rechnerFuerVoreinstellungen = RechnerFuerVoreinstellungen;
                    rechnerFuerVoreinstellungen.VoreinstellungenEfiListe = VoreinstellungenEfiListe;

                    // When the setters are not to run, the method returns right after the preset
                    // list has been filled.
                    if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungInfo)) return;

                    BT_Elementarprodukt hv = rechnerFuerVoreinstellungen.LebenElementarProduktHV;
                    // The start date is reset to the default before writing, as when the preset
                    // fields are built.
                    hv.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(hv);

                    BT_Produkt lebenProdukt = rechnerFuerVoreinstellungen.LebenProdukt;
                    foreach (BT_ErfassungsfeldInfo erfassungsfeldInfo in _erfassungInfo.KindInfos)
                    {
                        // Each child is offered to both the Versicherungsschutz and the
                        // surplus/investment setter of the preset calculator.
                        rechnerFuerVoreinstellungen.setWertInVersicherungsschutz(erfassungsfeldInfo, ref lebenProdukt);
                        rechnerFuerVoreinstellungen.setWertInUeberschussInvest(erfassungsfeldInfo, ref lebenProdukt);
                        // The Leistungsumfang is also written into the ZVS data, with this
                        // calculator's customer as the person.
                        if (erfassungsfeldInfo.Schluessel == "BuzLeistungsumfang")
                        {
                            BT_Person kundeAlsPerson = KundeAlsPerson;
                            Tuple<BT_Produkt, BT_Person> produktUndVersichertePerson = new Tuple<BT_Produkt, BT_Person>(lebenProdukt, kundeAlsPerson);

                            rechnerFuerVoreinstellungen.SetWertFuerPersonInZVS(erfassungsfeldInfo, produktUndVersichertePerson);
                        }
                    }
                    break;

                case "GruppeVoreinstellungManuellerRisikozuschlag":
                    foreach (BT_ErfassungsfeldInfo erfassungsfeldInfo in _erfassungInfo.KindInfos)
                    {
                        SetWertVoreinstellungenManuellerRisikozuschlag(erfassungsfeldInfo);
                    }
                    break;

                case "GruppeVoreinstellungVerkaufskonzepte":

                    // Skips the sales concept setters under the same condition as above, by
                    // returning.
                    if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungInfo)) return;

                    foreach (BT_ErfassungsfeldInfo erfassungsfeldInfo in _erfassungInfo.KindInfos)
                    {
                        SetWertInVerkaufskonzepte(erfassungsfeldInfo);
                    }

                    break;

                case "GruppeAngebotsausgabe":

                    // Output presets are written into the preset calculator's product and TAA,
                    // after the preset list has been filled from the group.
                    VoreinstellungslisteBefuellen(_erfassungInfo);
                    BT_BerufsunfaehigkeitRechner rechnerFuerVorbelegungen = RechnerFuerVoreinstellungen;

                    foreach (BT_ErfassungsfeldInfo erfassungsfeldInfo in _erfassungInfo.KindInfos)
                    {
                        SetWertFuerAngebotsausgabe(erfassungsfeldInfo, rechnerFuerVorbelegungen.LebenProdukt, rechnerFuerVorbelegungen.TAA);
                    }

                    break;
            }
        }

        #region Laden / Platten

        /// <summary>
        /// BIPRO-Schluessel für Arbeitskraft-Absicherung
        /// </summary>
        public override List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> AlleBuzAuspraegungen
        {
            // Recomputed from the current product on every access and returned as a new list each
            // time.
            get { return BT_BULeistungsumfangInfo.AlleAuspraegungen(LebenProdukt).ToList(); }
        }

        /// <summary>
        /// Ergänzt Werteinheit und Währung der Vorgabewerte und gleicht die Zusatzversicherungen
        /// an die Hauptversicherung an, bevor gerechnet wird.
        /// </summary>
        public override void AktionenVorRechnung()
        {
            BT_Produkt lebenProdukt = LebenProdukt;
            
            // Without product or main insurance nothing is done, and the base calculator's
            // pre-calculation step is not run either.
            if (lebenProdukt == null)
                return;

            
            BT_Elementarprodukt hv = LebenElementarProduktHV;

            if (hv == null)
                return;
            // Each sum or benefit with a type is matched to a Vorgabe kind by comparing the two
            // values as strings.
            foreach (BT_VersicherungssummeOderLeistung vsOderLs in hv.VersicherungssummeOderLeistung)
            {
                if (vsOderLs.ArtID == null) continue;

                foreach (BT_VorgabeArtInfo vorgabeArtInfo in BT_VorgabeArtInfo.Alle(LebenProdukt))
                {
                    if (vorgabeArtInfo.VorgabeArt == null) continue;
                    if (vorgabeArtInfo.VorgabeArt.Wert != null
                        && vorgabeArtInfo.VorgabeArt.Wert.ToString() == vsOderLs.ArtID.Wert.ToString())
                    {
                        // If unit or currency is missing, both are set, to EURO and Euro_EUR; one
                        // missing value is enough to overwrite the other.
                        if (!vsOderLs.Werteinheit.HasValue || !vsOderLs.Waehrung.HasValue)
                        {
                            vsOderLs.Werteinheit = BT_ST_Werteinheit.EURO;
                            vsOderLs.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                        }
                        // Stops at the first matching Vorgabe kind.
                        break;
                    }
                }
            }
            
            bool istSofortUeberschussbeteiligung = lebenProdukt.IstSgu();
            foreach (BT_Elementarprodukt zv in lebenProdukt.GetZusatzVersicherungen())
            {
                // Every supplementary insurance takes the main insurance's start date, even when
                // that start is null.
                zv.Beginn_DateTime = hv.Beginn_DateTime;

                if (hv.Beginn_DateTime.HasValue && zv.Dauer != null)
                {
                    // The end date is the start plus the supplement's term in years; a 20-year
                    // term ends 20 years later on the same calendar day.
                    if (zv.Dauer.LaufzeitJahre.HasValue)
                        zv.Ablauf_DateTime = hv.Beginn_DateTime.Value.AddYears(zv.Dauer.LaufzeitJahre.Value);
                }

                // Only with immediate surplus participation does each supplement take the main
                // insurance's surplus use. SH and UB supplements are the exception: if the main
                // insurance uses Bonusrente_10, they get Beitragsverrechnung_08 instead.
                if (istSofortUeberschussbeteiligung)
                {
                    if ((zv.IstSH() || zv.IstUB())
                         && hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                    {
                        zv.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
                    }
                    else
                    {
                        zv.UeberschussverwendungVorLeistung = hv.UeberschussverwendungVorLeistung;
                    }
                }
            }
            // The base step runs last, after units and supplements have been aligned.
            base.AktionenVorRechnung();
        }
        #endregion

        /// <summary>
        /// Die BU hat die Sonderheit, dass dort das buzEndalterRente Halbfeststehend/Vorgabefeld ist
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_person"></param>
        /// <param name="_endalterRenteEfi"></param>
        protected override void HoleBegrenzungBuzEndalterRente(BT_Produkt _lebenProdukt, BT_Person _person, BT_ErfassungsfeldInfo<int?> _endalterRenteEfi)
        {
            // The maximum end age comes from the occupation list for the BU_BU variant; the
            // default comes from the BUZ premium waiver end age.
            BT_LebenOF.MaxEndalterAusBerufelisteZurBestueckungEfi(_person, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU, _endalterRenteEfi);
            
            _endalterRenteEfi.StandardWert = BT_ZVS_BuzB.GetBuzEndalterBeitragsbefreiung(_lebenProdukt, _person, AlleBuzAuspraegungen);
        }

        /// <summary>
        /// When the main insurance is an SGU tariff, the tab gets a module switch button with a
        /// hint. The application and the logging are set to the Grundfähigkeit module, and a file
        /// is generated from the serialized application and attached to the button. Without a main
        /// insurance, or for a non-SGU one, the tab is left unchanged.
        /// </summary>
        public void SonderbehandlungWegenSGU(BT_ErfassungsfeldInfo _tabEfi)
        {
            if (this.LebenElementarProduktHV != null
               && this.LebenElementarProduktHV.IstSgu())
            {
                // Wert false, PflichtFeld and UpdateNoetig are set on the button.
                BT_ErfassungsfeldInfo<bool?> buttonModulWechsel = new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "ButtonModulWechsel",
                    AnzeigeText = "zum Programm",
                    Wert = false,
                    PflichtFeld = true,
                    UpdateNoetig = true
                };

                IBT_Meldung meldungWegenSgu = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, default(BT_ST_Meldung), "Dies ist ein Alt-Fall mit SGU-Tarif, bitte wechseln Sie ins Programm 'Grundfähigkeit'.");
                buttonModulWechsel.AddMeldung(meldungWegenSgu);

                _tabEfi.Add(buttonModulWechsel);

                // Building the tab changes the application's module name and the logging
                // application name as a side effect.
                Global.Version.Modul urpsrungsModul = Global.Version.Modul.LV_Grundfähigkeit;
                this.Antrag.Modulname = urpsrungsModul.ToString();
                Global.Logging.Log4BT.Applikation = urpsrungsModul.ToString();

                string modulCalneDexDatei = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(urpsrungsModul);
                string dateiName = null;
                // The generator takes the serialized application and the navigation name for the
                // module, and returns the file bytes in btDatei through an out argument.
                new CalneDexDateiGenerator().TryGeneriereCalneDexDatei(serialisierterAntragAlsByteArray: BT_Basis.ToByteArray(this.Antrag), calnedexDateiId: "00000000-0000-0000-0000-000000000000", navigationsZuordnung: modulCalneDexDatei, letzteraktivierterTab: dateiName, calneDexDateiContent: out byte[] btDatei, meldung: out string btDateiname);


                // Hands the generated bytes to the button as data pairs for loading the file.
                BT_BasisOF.DatenpaareFuerDateiLadenBestuecken(buttonModulWechsel, btDatei);
            }
        }

        #region einführender Konstruktor

        /// <summary>
        /// mit leerem TAA
        /// </summary>
        public BT_BerufsunfaehigkeitRechner()
            : base()
        {
            // Both constructors end by setting the module name, after the base constructor has
            // run.
            SetModulName();
        }

        /// <summary>
        /// mit TAA der sofort die TAA etcetera aufbaut
        /// </summary>
        /// <param name="_taa"></param>
        public BT_BerufsunfaehigkeitRechner(BT_TAA _taa)
            : base(_taa)
        {
            SetModulName();
        }

        /// <summary>
        /// setzt den Modulnamen im TAA und als Applikationsnamen für das Logging
        /// </summary>
        private void SetModulName()
        {
            string modulname = SYRIVO.Net.Global.Version.Modul.LV_Berufsunfähigkeit.ToString();
            // The TAA may be absent at construction time; the logging application name is set
            // either way.
            if (TAA != null)
            {
                this.TAA.Modulname = modulname;
            }
            SYRIVO.Net.Global.Logging.Log4BT.Applikation = modulname;
        }

        #endregion

        #region Vorbelegungsrechner

        /// <summary>
        /// ein zweiter Rechner als Container für die globalen Voreinstellungen
        /// </summary>
        public BT_BerufsunfaehigkeitRechner RechnerFuerVoreinstellungen
        {
            get
            {
                // The preset calculator is created once through the factory and flagged
                // IstVoreinstellungBl, which turns off the Vorgabe fields in it.
                if (m_rechnerFuerVoreinstellungen == null)
                {
                    m_rechnerFuerVoreinstellungen = BT_LebenFactory.CreateBerufsunfaehigkeit();
                    m_rechnerFuerVoreinstellungen.IstVoreinstellungBl = true;
                }

                // The current user is copied on every access, so user-based rights checks on the
                // preset calculator always use this calculator's user.
                m_rechnerFuerVoreinstellungen.AktuellerBenutzer = AktuellerBenutzer;
                return m_rechnerFuerVoreinstellungen;
            }
        }
        #endregion
    }
}
