/*
 * Builds the input-field descriptors (BT_ErfassungsfeldInfo) for the life calculator's program
 * settings, presets, tax view and offer output. It routes each field's reads and writes to
 * Programmeinstellung, Voreinstellungsdaten, AnalyseDaten or the TAA, dispatching on the field's
 * Schluessel. Groups are assembled by adding fields together with a getter/setter pair, so those
 * pairs must know every key the group's fields carry. Most setters keep Voreinstellungsdaten and
 * Programmeinstellung in step. Changing EinstiegAngebotPlus or switching the risk and fund finder
 * on also changes the TAA calculation mode or resets the policyholder's risk class.
 * GetAusgabeErfassungsfelder assembles the whole output tab from address, offer and offer-output
 * groups.
 */
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.SteuerRechner;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF:BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Statische Methoden

        /// <summary>
        /// Writes one string field of the customer's prior-knowledge consulting data, selected by
        /// key. Only "KundeAufgeklaertFallsJaDurch" and "KundeBeratungVerwendeteInformationen" are
        /// mapped; any other key is ignored without error.
        /// </summary>
        public static void SetBeratungVorkenntisseKunde(string beratungVorkenntnisseFeldschluessel, string beratungVorkenntisseFeldwert, BT_Beratung beratungDaten)
        {
            // Missing consulting data is an error only when there is something to store. For
            // example ("KundeAufgeklaertFallsJaDurch", "  ", null) returns quietly, while
            // ("KundeAufgeklaertFallsJaDurch", "x", null) throws ArgumentNullException.
            if (beratungDaten == null)
            {
                if (!String.IsNullOrWhiteSpace(beratungVorkenntisseFeldwert))
                {
                    throw new ArgumentNullException("beratungDaten", "interner Fehler: SetBeratungVorkenntnisseKunde benötigt gültige BiPRO-Beratungsdaten");
                }
                else
                {
                    return;
                }
            }

            BT_BeratungVorkenntnisKunde beratungVorkenntnisKundenDaten = beratungDaten.BeratungVorkenntnisKunde;
            
            // If the BeratungVorkenntnisKunde sub-object is absent, the value is dropped silently;
            // this method never creates it.
            if (beratungVorkenntnisKundenDaten != null)
            {
                switch (beratungVorkenntnisseFeldschluessel)
                {
                    case "KundeAufgeklaertFallsJaDurch":
                        beratungVorkenntnisKundenDaten.AufgeklaertDurch = beratungVorkenntisseFeldwert;
                        break;
                    case "KundeBeratungVerwendeteInformationen":
                        beratungVorkenntnisKundenDaten.VerwendeteInformation = beratungVorkenntisseFeldwert;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Date counterpart of the string overload, and the only one that handles
        /// "KundeAufgeklaertAm". With null consulting data, a null date returns quietly and any
        /// non-null date throws.
        /// </summary>
        public static void SetBeratungVorkenntisseKunde(string beratungVorkenntnisseFeldschluessel, DateTime? beratungVorkenntisseFeldwert, BT_Beratung beratungDaten)
        {
            if (beratungDaten == null)
            {
                if (beratungVorkenntisseFeldwert != null)
                {
                    throw new ArgumentNullException("beratungDaten", "interner Fehler: SetBeratungVorkenntnisseKunde benötigt gültige BiPRO-Beratungsdaten");
                }
                else
                {
                    return;
                }
            }

            BT_BeratungVorkenntnisKunde beratungVorkenntnisKundenDaten = beratungDaten.BeratungVorkenntnisKunde;

            if (beratungVorkenntnisKundenDaten != null)
            {
                switch (beratungVorkenntnisseFeldschluessel)
                {
                    case "KundeAufgeklaertAm":
                        beratungVorkenntnisKundenDaten.AufgeklaertAm_DateTime = beratungVorkenntisseFeldwert;
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion


        /// <summary>
        /// Returns null at this level, so callers must accept a null list.
        /// </summary>
        public virtual List<BT_ErfassungsfeldInfo> GetAllgemeinErfassungsfelder(bool _pruefen)
        {
            return null;
        }

        /// <summary>
        /// Starts from the factory's program-settings group and appends the consultation-form
        /// preset field and then the scan-applications preset field. Both are bound to
        /// GetWertProgrammeinstellungen and SetWertProgrammeinstellungen, so the keys these factory
        /// fields carry decide which switch case reads and writes them.
        /// </summary>
        protected virtual BT_ErfassungsfeldInfo GetGruppeProgrammeinstellungen(bool _pruefen)
        {
            BT_ErfassungsfeldInfo efiGruppeProgrammeinstellungen = BT_LebenEfiFactory.GruppeProgrammeinstellungen;

            BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(Daten, AktuellerBenutzer, AktuellerVermittler).
                AddTo(efiGruppeProgrammeinstellungen, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen);

            BT_LebenEfiFactory.GetScanAntraegeVoreinstellungEfi(AktuellerVermittlerEmailadresse, Voreinstellungsdaten, Programmeinstellung).
                AddTo(efiGruppeProgrammeinstellungen, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen);

            return efiGruppeProgrammeinstellungen;
        }

        /// <summary>
        /// Returns null at this level; callers get no preset group unless a derived class supplies
        /// one.
        /// </summary>
        protected virtual BT_ErfassungsfeldInfo GetGruppeVoreinstellungen(bool _pruefen)
        {
            return null;
          
        }

        /// <summary>
        /// Returns null at this level, like GetGruppeVoreinstellungen.
        /// </summary>
        protected virtual BT_ErfassungsfeldInfo getVoreinstellungenVerkaufskonzepte(bool _pruefen)
        {
            return null;
        }

        /// <summary>
        /// Builds the mandatory yes/no field "SteuerlicheBetrachtungJN" with default true. If the
        /// user has the SteuerlicheBetrachtungGesperrt tariff, default and value become false and
        /// the field is locked. AnalyseDaten.SteuerlicheAnalyse is also forced to false, so
        /// building the field already switches the tax analysis off.
        /// </summary>
        public BT_ErfassungsfeldInfo<bool?> GetSteuerlicheBetrachtungEfi(IBT_Benutzer _aktuellerBenutzer)
        {
            BT_ErfassungsfeldInfo<bool?> efiAnalyseBeendenNachProdukteBerechnen = BT_ErfassungsfeldFabrik.InfoBool("SteuerlicheBetrachtungJN", "Steuerliche Betrachtung");
            efiAnalyseBeendenNachProdukteBerechnen.UpdateNoetig = false;
            efiAnalyseBeendenNachProdukteBerechnen.PflichtFeld = true;
            efiAnalyseBeendenNachProdukteBerechnen.StandardWert = true;
            if (_aktuellerBenutzer != null && _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.SteuerlicheBetrachtungGesperrt))
            {
                efiAnalyseBeendenNachProdukteBerechnen.StandardWert = false;
                efiAnalyseBeendenNachProdukteBerechnen.Wert = false;
                efiAnalyseBeendenNachProdukteBerechnen.AddKennzeichen(BT_Kennzeichen.OFSperren);
                
                // Without AnalyseDaten only the field itself is locked to false.
                if (AnalyseDaten != null)
                {
                    AnalyseDaten.SteuerlicheAnalyse = false;
                }
            }
            return efiAnalyseBeendenNachProdukteBerechnen;
        }

        /// <summary>
        /// The field is checked only for null; the result is null when either the field or
        /// Programmeinstellung is missing.
        /// </summary>
        public object GetWertVoreinstellungenManuellerRisikozuschlag(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo == null)
            {
                return null;
            }

            return Programmeinstellung == null ? null : Programmeinstellung.ManuellerRisikozuschlag;
        }

        /// <summary>
        /// Applies two user rights in order before binding the field. The first forces false and
        /// locks the field. The second applies only for private pensions: it forces true, locks the
        /// field and activates the finder, which also writes settings and sets expert mode. With
        /// both rights and _privatRente true, the later check wins and the value ends up true.
        /// </summary>
        public void VoreinstellungRisikoklassenFinderEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, bool _privatRente = false)
        {
            BT_ErfassungsfeldInfo<bool?> efiRisikoKlassenFondsFinderJN = BT_LebenEfiFactory.VoreinstellungRisikoklassenFondsfinderEfi;

            if (AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_KeinRisikoUndFondsfinderErlaubt))
            {
                efiRisikoKlassenFondsFinderJN.Wert = false;
                efiRisikoKlassenFondsFinderJN.AddKennzeichen(BT_Kennzeichen.OFSperren);
            }

            if (_privatRente && AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_PrivatRenteVerpflichtendMitRisikoUndFondsfinder))
            {
                efiRisikoKlassenFondsFinderJN.Wert = true;
                efiRisikoKlassenFondsFinderJN.AddKennzeichen(BT_Kennzeichen.OFSperren);
                RisikoUndFondsfinderAktivieren();
            }
            // Bound after the rights are applied, so a forced value and lock are already on the
            // field when it is added to the group.
            efiRisikoKlassenFondsFinderJN.AddTo(_gruppe, GetWertVoreinstellungenRisikoUndFondsfinder, SetWertVoreinstellungenRisikoUndFondsfinder);
        }

        /// <summary>
        /// Same pattern as the manual surcharge getter: null field or missing Programmeinstellung
        /// gives null.
        /// </summary>
        public object GetWertVoreinstellungenRisikoUndFondsfinder(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo == null)
            {
                return null;
            }
            return Programmeinstellung == null ? null : Programmeinstellung.RisikoklassenUndFondsfinderJN;
        }

        protected virtual object getWertVoreinstellungen(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            return null;
        }

        /// <summary>
        /// Unknown keys and a null field yield null. "SteuerlicheBetrachtungJN" is read from
        /// AnalyseDaten rather than Programmeinstellung, matching where
        /// SetWertProgrammeinstellungen stores it.
        /// </summary>
        public object GetWertProgrammeinstellungen(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo == null)
            {
                return null;
            }

            switch (_erfassungInfo.Schluessel)
            {
                case "BeratungsbogenVoreinstellungTabAllgemein":
                    return (Programmeinstellung == null ? null : Programmeinstellung.BeratungsbogenJN);
                case "ScanAntraegeVoreinstellung":
                    return(Programmeinstellung == null ? null : Programmeinstellung.ScanAntrag);
                case "EinstiegAngebotPlusJN":
                    return (Programmeinstellung == null ? null : Programmeinstellung.EinstiegAngebotPlus);
                case "SteuerlicheBetrachtungJN":
                    return AnalyseDaten.SteuerlicheAnalyse;
                default:
                    break;
            }
            return null;
         }

        /// <summary>
        /// The group contains at most the output-scope field, taken from the given calculator's
        /// product, not this instance's. When GetUmfangAusgabeEfi returns null the group comes back
        /// empty.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetGruppeAngebotsausgabe(BT_LebenOF _rechnerOf, List<BT_ErfassungsfeldInfo> _voreinstellungen = null, string _tabSchluessel = null)
        {

           BT_ErfassungsfeldInfo efiGruppe= BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAngebotsausgabe", "Angebotsausgabe");
            
           BT_LebenOF rechnerOf = _rechnerOf;

           BT_Produkt lebenProdukt =  rechnerOf.LebenProdukt;
           BT_ErfassungsfeldInfo<string> efiUmfangAusgabe = rechnerOf.GetUmfangAusgabeEfi(lebenProdukt,_voreinstellungen,_tabSchluessel);
           if (efiUmfangAusgabe != null)
           {
               // Binding to rechnerOf.Daten and rechnerOf's getter and setter makes edits land in
               // the passed calculator's data.
               efiUmfangAusgabe.AddTo(efiGruppe, rechnerOf.Daten, rechnerOf.GetWertAngebotObj, rechnerOf.SetWertAngebotObj);

              // Outside a preset calculator the group is restricted to the developer view for this
              // product.
              if (!_rechnerOf.IstVoreinstellungBl)
              {
                 GruppeNurBeiEntwicklersichtAnzeigen(efiGruppe, lebenProdukt);
              }
           }

            return efiGruppe;
        }
        
        /// <summary>
        /// The two combination keys yield true only when both flags are explicitly true. Missing
        /// Voreinstellungsdaten or null flags give false rather than null. For example, BUZ true
        /// and SH null gives false. "Produktlinie" is answered by RechnerFuerVoreinstellungen using
        /// its own product.
        /// </summary>
        protected object GetWertVoreinstellungenVerkaufskonzepte(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo == null)
            {
                return null;
            }

            switch (_erfassungInfo.Schluessel)
            {
                case "SchnellHilfeVoreinstellung":
                    return Voreinstellungsdaten.SH;
                case "TagegeldVoreinstellung":
                    return Voreinstellungsdaten.TA6;
                case "BUKombiMitSchnellHilfeVoreinstellung":
                    return (Voreinstellungsdaten != null && Voreinstellungsdaten.BUZ != null && Voreinstellungsdaten.SH != null && Voreinstellungsdaten.BUZ == true && Voreinstellungsdaten.SH == true);
                case "BUKombiMitKrankentagegeldVoreinstellung":
                    return (Voreinstellungsdaten != null && Voreinstellungsdaten.BUZ != null && Voreinstellungsdaten.TA6 != null && Voreinstellungsdaten.BUZ == true && Voreinstellungsdaten.TA6 == true);
                case "Produktlinie":
                    return RechnerFuerVoreinstellungen.GetWertVersicherungsschutz(_erfassungInfo, RechnerFuerVoreinstellungen.LebenProdukt);
                default:
                    break;
            }
            return null;
        }

        #region Buttonzeilen

        /// <summary>
        /// Builds a button row holding one "ButtonZuruecksetzen" button with value false. The
        /// button is created through the mandatory-field factory, and PflichtFeld is then reset to
        /// false.
        /// </summary>
        public static BT_ErfassungsfeldInfo GetButtonZeileZuruecksetzen()
        {
            BT_ErfassungsfeldInfo efiGruppeButtonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
            efiGruppeButtonZeile.Typ = BT_Typ.ButtonZeile;
            BT_ErfassungsfeldInfo<Boolean?> efiButtonLoescheFelderImBipro = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonZuruecksetzen", "Zurücksetzen");
            efiButtonLoescheFelderImBipro.PflichtFeld = false;
            efiButtonLoescheFelderImBipro.Typ = BT_Typ.Button;
            efiButtonLoescheFelderImBipro.Wert = false;
 
            efiGruppeButtonZeile.Add(efiButtonLoescheFelderImBipro);
            return efiGruppeButtonZeile;
        }
        /// <summary>
        /// Builds a row with the same group and button keys, but creates the button through
        /// InfoBool and leaves PflichtFeld as that factory sets it.
        /// </summary>
        public static BT_ErfassungsfeldInfo GetButtonzeileZuruecksetzen()
        {
            BT_ErfassungsfeldInfo efiGruppeButtonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
            efiGruppeButtonZeile.Typ = BT_Typ.ButtonZeile;
            BT_ErfassungsfeldInfo<Boolean?> efiButtonLoescheFelderImBipro = BT_ErfassungsfeldFabrik.InfoBool("ButtonZuruecksetzen", "Zurücksetzen");
            efiButtonLoescheFelderImBipro.Typ = BT_Typ.Button;
            efiButtonLoescheFelderImBipro.Wert = false;

            efiGruppeButtonZeile.Add(efiButtonLoescheFelderImBipro);
            return efiGruppeButtonZeile;
        }

        #endregion

        /// <summary>
        /// A null field, or one flagged by IstSetterNichtAufrufen, returns without writing
        /// anything. Keys not handled here fall through to BT_BasisOF.SetWertProgrammeinstellungen
        /// with the current Programmeinstellung.
        /// </summary>
        public void SetWertProgrammeinstellungen(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo == null)
            {
                return;
            }

            if (_erfassungInfo.IstSetterNichtAufrufen())
            {
                return;
            }

            switch (_erfassungInfo.Schluessel)
            {
                case "BeratungsbogenVoreinstellungTabAllgemein":
                    SetBeratungsbogenJN(_erfassungInfo.WertBool());
                    return;
                // The scan flag is written to the presets in every case and to the program
                // settings only when they exist.
                case "ScanAntraegeVoreinstellung":
                    bool? efiScanAntragWert = _erfassungInfo.WertBool();
                    Voreinstellungsdaten.ScanAntrag = efiScanAntragWert;
                    if (Programmeinstellung != null)
                    {
                        Programmeinstellung.ScanAntrag = efiScanAntragWert;
                    }
                    return;
                case "RisikoUndFondsfinderVoreinstellung":
                    SetWertVoreinstellungenRisikoUndFondsfinder(_erfassungInfo);
                    return;
                case "ManuellerRisikozuschlagVoreinstellung":
                    SetWertVoreinstellungenManuellerRisikozuschlag(_erfassungInfo);
                    return;
                // Goes through SetProgrammeinstellungEinstiegAngebotPlusJN so the TAA preset and
                // calculation mode follow the new value.
                case "EinstiegAngebotPlusJN":
                    bool? efiEinstiegAngebotPlusWert = _erfassungInfo.WertBool();
                    SetProgrammeinstellungEinstiegAngebotPlusJN(efiEinstiegAngebotPlusWert, Programmeinstellung, TAA);
                    return;
                // Stored in AnalyseDaten, where GetWertProgrammeinstellungen reads it back.
                case "SteuerlicheBetrachtungJN":
                    bool? efiSteuerlicheBetrachtung = _erfassungInfo.WertBool();
                    AnalyseDaten.SteuerlicheAnalyse = efiSteuerlicheBetrachtung;
                    return;
                default:
                    BT_BasisOF.SetWertProgrammeinstellungen(_erfassungInfo, Programmeinstellung);
                    break;
            }
        }

        public void SetzeBerechnungsmodusAufExperte(BT_TAA _taa)
        {
            // Without a TAA nothing changes. With a TAA but no preset data, the mode is still set
            // to expert.
            if (_taa == null)
            {
                return;
            }
            // Expert mode is the one IstAngebotPlus asks for (AngebotPlus), and the TAA preset is
            // marked as EinstiegAngebotPlus to match.
            _taa.Berechnungsmodus = BT_ST_Berechnungsmodus.Experte;

            BT_Voreinstellung taaVoreinstellung = _taa.GetVoreinstellungsdaten();

            if (taaVoreinstellung != null)
            {
                taaVoreinstellung.EinstiegAngebotPlus = true;
            }
        }

        /// <summary>
        /// Turns the finder on in both program settings and presets and puts the TAA into expert
        /// mode. Programmeinstellung and Voreinstellungsdaten are expected to be non-null here.
        /// </summary>
        public void RisikoUndFondsfinderAktivieren()
        {
            Programmeinstellung.RisikoklassenUndFondsfinderJN = true;
            Voreinstellungsdaten.RisikoUndFondsfinder = true;
            SetzeBerechnungsmodusAufExperte(TAA);
        }

        /// <summary>
        /// Returns without any change when either the TAA or the program settings are null.
        /// </summary>
        public void SetProgrammeinstellungEinstiegAngebotPlusJN(bool? _wertZuSetzen, BT_Programmeinstellung _programmeinstellung, BT_TAA _taa)
        {
            if (_taa == null )
            {
                return;
            }

            if (_programmeinstellung == null)
            {
                return;
            }

            BT_Voreinstellung taaVoreinstellung = _taa.GetVoreinstellungsdaten();

            // The TAA preset is overwritten only if the value changes and either the program
            // setting already had a value or the TAA preset is still empty. For example, program
            // null, TAA true and incoming false keeps TAA true and the mode Experte, while program
            // true and incoming false sets TAA false.
            if (_programmeinstellung.EinstiegAngebotPlus != _wertZuSetzen && (_programmeinstellung.EinstiegAngebotPlus != null || taaVoreinstellung.EinstiegAngebotPlus == null))
            {
                taaVoreinstellung.EinstiegAngebotPlus = _wertZuSetzen;
            }

            // The calculation mode follows the TAA preset, not the incoming value. True gives the
            // offer-plus mode (Experte, as SetzeBerechnungsmodusAufExperte), false gives the full
            // calculation without minimum contribution, and null clears the mode.
            if (taaVoreinstellung.EinstiegAngebotPlus == true)
            {
                _taa.Berechnungsmodus = BT_ST_Berechnungsmodus.Experte;
            }
            else if (taaVoreinstellung.EinstiegAngebotPlus == false)
            {
                _taa.Berechnungsmodus = BT_ST_Berechnungsmodus.BT_VollstaendigeErmittlungOhneMindestbeitrag;
            }
            else
            {
                _taa.Berechnungsmodus = null;
            }

            // The program setting always takes the incoming value, but only after the comparison
            // above has used its old value.
            _programmeinstellung.EinstiegAngebotPlus = _wertZuSetzen;
        }

        /// <summary>
        /// Does nothing at this level.
        /// </summary>
        protected virtual void setWertVoreinstellungen(BT_ErfassungsfeldInfo _erfassungInfo)
        {
        }

        /// <summary>
        /// A null field skips the write, but the cleanup below still runs based on the current
        /// preset value.
        /// </summary>
        public void SetWertVoreinstellungenManuellerRisikozuschlag(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo != null)
            {
                bool? neuerWert = _erfassungInfo.WertBool();
                Voreinstellungsdaten.ManuellerRisikozuschlag = neuerWert;

                if (Programmeinstellung != null)
                {
                    Programmeinstellung.ManuellerRisikozuschlag = neuerWert;
                }
            }

            // Runs on every call while the preset is true, so existing BT_Antragspruefung entries
            // are removed each time, not only when the flag first switches on.
            if (Voreinstellungsdaten.ManuellerRisikozuschlag == true && Antrag != null)
            {
                //Manuelle prufung komplett entfernen, da mit der neuen antragsprüfung nicht mehr benötigt.
                Antrag.ZusaetzlicheAntragsdaten.RemoveAll((x => x is BT_Antragspruefung));
            }
        }

        /// <summary>
        /// Follows the same guarded pattern as EinstiegAngebotPlus: the preset is only overwritten
        /// when the program setting already held a value or the preset is still empty.
        /// </summary>
        public void SetWertVoreinstellungenRisikoUndFondsfinder(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            bool? neuerWert = _erfassungInfo.WertBool();

            //Hier darf nichts gemacht werden, wenn aus der KombiRechnerOF heraus ausgelöst wird,
            //da dort beim auslösen (aktualisieren) der efi auf ja gesetzt wird, sonst wird die Vorbelegung überschrieben.
            if (Programmeinstellung.RisikoklassenUndFondsfinderJN != neuerWert && (Programmeinstellung.RisikoklassenUndFondsfinderJN != null || Voreinstellungsdaten.RisikoUndFondsfinder== null))
            {
                Voreinstellungsdaten.RisikoUndFondsfinder = neuerWert;
            }

            //Dieser Fall könnte über einen Radiobutton in der Vorbelegung durchgeführt werden
            if (_erfassungInfo.IstAktualisiert())
            {
                //Check auf Null für den Wert, ist nicht nötig wenn der Defaultwert in der Efi auf Ja gesetzt wird
                Voreinstellungsdaten.RisikoUndFondsfinder = neuerWert;

                // After an update the preset takes the new value unconditionally. The risk class
                // is then cleared when the finder is off, or when it is on and differs from the
                // previous program setting. For example, previous false and new true clears the
                // class, while previous true and new true keeps it.
                BT_Versicherungsnehmer versicherungsnehmer = TAA.Versicherungsnehmer;
                //Risikoklasse zurück auf „ermitteln“ setzen (null)
                if (versicherungsnehmer != null)
                {
                    if (Voreinstellungsdaten.RisikoUndFondsfinder != null)
                    {
                        if (Voreinstellungsdaten.RisikoUndFondsfinder == false)
                        {
                            versicherungsnehmer.RisikoklasseErmittelt = null;
                            versicherungsnehmer.RisikoklasseAusgewaehlt = null;
                        }
                        else if (Programmeinstellung.RisikoklassenUndFondsfinderJN != neuerWert)
                        {
                            versicherungsnehmer.RisikoklasseErmittelt = null;
                            versicherungsnehmer.RisikoklasseAusgewaehlt = null;
                        }
                    }
                }
            }

            // Written last so every comparison above sees the previous program setting.
            Programmeinstellung.RisikoklassenUndFondsfinderJN = neuerWert;
        }

        /// <summary>
        /// Merges the child fields into VoreinstellungenEfiListe by Schluessel. A child replaces
        /// the entry at the first matching index, and children without a match are appended. If two
        /// children share a key, the later one ends up in the list.
        /// </summary>
        public void VoreinstellungslisteBefuellen(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo == null)
            {
                return;
            }

            foreach (BT_ErfassungsfeldInfo kindefi in _erfassungInfo.KindInfos)
            {
                int index = VoreinstellungenEfiListe.FindIndex(_x => _x.Schluessel == kindefi.Schluessel);

                if (index > -1)
                {
                    VoreinstellungenEfiListe[index] = kindefi;
                }
                else
                {
                    VoreinstellungenEfiListe.Add(kindefi);
                }
            }
        }

        /// <summary>
        /// Removes the technical data from the application on every call before anything else. When
        /// the product or its main insurance is missing, it returns the empty efiKnoten instead of
        /// the header list. Otherwise it returns the header list with address, offer and
        /// offer-output groups nested under its first entry.
        /// </summary>
        public List<BT_ErfassungsfeldInfo> GetAusgabeErfassungsfelder(bool _pruefen)
        {
            //Die automatischen Prüfungen werden pro Kundenwunsch nach der Calc ausgeschaltet, da diese Werte vom Berater nicht pflegbar sind.
            //Entfernt wird der Knoten im Bipro und die TagesPauschalen
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(this.Antrag);
 
            List<BT_ErfassungsfeldInfo> lstGruppeHauptfelder = BT_BasisOF.GetExpanderListeModulUeberschrift(
                GetModul(Daten), false);

            List<BT_ErfassungsfeldInfo> efiKnoten = new List<BT_ErfassungsfeldInfo>();

            BT_Produkt lebenProdukt = LebenProdukt;
            if (lebenProdukt == null)
            {
                return efiKnoten;
            }
            BT_Elementarprodukt hauptVsgLeben = lebenProdukt.GetHauptVersicherung();

            if (hauptVsgLeben == null)
            {
                return efiKnoten;
            }

            // A separate BT_BasisOF over the same data and user is used to build the address
            // fields.
            BT_BasisOF rechnerOf = new BT_BasisOF(Daten, AktuellerBenutzer);
            
            //Adressdaten
            BT_Person kundeAlsPerson= KundeAlsPerson;
            AdressErfassungsfelderFuerAngebotHinzufuegen(rechnerOf, lebenProdukt, kundeAlsPerson, efiKnoten, _pruefen);

            //Angebot
            BT_ErfassungsfeldInfo efiGruppeAngebotsausgabeAngebot = GetAngebotMitBeratungsbogenErfassungsfelder(kundeAlsPerson, _pruefen, false);
           
            // Each group is added only if built, so the order of the groups that exist is address,
            // offer with consultation form, then offer output.
            if(efiGruppeAngebotsausgabeAngebot!=null)
            {
                efiKnoten.Add(efiGruppeAngebotsausgabeAngebot); 
            }

            //Angebotsausgabe
            BT_ErfassungsfeldInfo gruppeAngebot = GetAngebotsausgabeErfassungsfelder(_pruefen, false);

            if (gruppeAngebot != null)
            {
                efiKnoten.Add(gruppeAngebot); 
            }

                //Tab Entwicklersicht Custom Properties
            BT_ErfassungsfeldInfo reiterAusgabe = System.Linq.Enumerable.FirstOrDefault<BT_ErfassungsfeldInfo>(lstGruppeHauptfelder);

                // If the module header list is empty, the groups are built but attached nowhere,
                // and the returned list stays empty.
                if (reiterAusgabe != null)
                {

                    // The developer-view buttons are appended to efiKnoten before AddRange, so
                    // they appear after the content groups under the output tab.
                    FuegeEntwicklersichtButtonsFuerAusgabeReiterHinzu(efiKnoten);

                    reiterAusgabe.KindInfos.AddRange(efiKnoten);
                }
            return lstGruppeHauptfelder;
        }
    }
}
