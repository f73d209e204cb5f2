/*
 * Builds the input fields for a life insurance product's add-on covers: the daily sickness
 * allowance, the guaranteed survival benefit and its contribution guarantee level, the disability
 * terms, and yes/no fields for covering working capacity. Each builder first checks the product,
 * the person and the permissions. If a cover is not allowed, it deletes the stored cover or preset
 * from the product, or shows the field as display-only. GetGruppeZusatzversicherungenBU calls
 * several of these builders in a fixed order to fill one group, and returns null when nothing was
 * added. The fields are bound to the product through getWertVersicherungsschutzObj and
 * setWertInVersicherungsschutz, or, for the sickness allowance, through GetWertZvsObj and
 * SetWertInZvsObj.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using Unfall;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Die Klasse stellt Funktionalitäten für Oberflächenelemente zur Verfügung
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>        
        /// Fügt in die übergebene EFI-Gruppe Krankentagegeld EFIs ein.
        /// </summary>
        /// <param name="_gruppe">Die EFI-Gruppe, in die EFIs eingefügt werden sollen.</param>
        /// <param name="_lebenProdukt">Ein bereits erstelltes Leben-Produkt.</param>
        /// <param name="_person">Die Person für die die EFIs eingefügt werden sollen.</param>
        /// <param name="_tabSchluessel">Schlüssel des Reiters in dem sich die Gruppe befindet. Der Wert wird zum (de)aktivieren der GruppeKrankenTagegeld verwendet.</param>
        protected void KrankentagegeldEfisHinzufuegen(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo _gruppe, SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt, SYRIVO.Net.DM.Bipro.Partner.BT_Person _person, string _tabSchluessel = null)
        {
            // The default daily rate is read before the null checks, so it is computed even when
            // an argument check then throws. Its label comes from the decimal's ToString, so it
            // follows the current culture's number format.
            decimal standardWert = BT_ZVS_TG6.Standardwert();
            string standardWertBeschriftung = standardWert.ToString();

            if (_gruppe == null)
                throw new ArgumentNullException("_gruppe", "AddKrankentagegeldEfis benötigt gültige Efi-Gruppe");

            if (_lebenProdukt == null)
                throw new ArgumentNullException("_lebenProdukt", "AddKrankentagegeldEfis benötigt gültiges BiPRO-Leben-Produkt");

            if (_person == null)
                throw new ArgumentNullException("_person", "AddKrankentagegeldEfis benötigt gültige Person");

            // With this junior protection letter variant, no sickness allowance field at all is
            // added to the group.
            if (_lebenProdukt.HatJuniorSchutzBriefEinVersorger())
            {
                return;
            }

            // The product and the person are paired here because the default-rate field below is
            // bound to this tuple, while the yes/no field is bound to the person alone. The getter
            // and setter therefore receive different object types for the two fields.
            var tag = new Tuple<BT_Produkt, BT_Person>(_lebenProdukt, _person);
            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            // Stays false when there is no main insurance, so a missing main cover counts as no
            // linked lives.
            bool istZusatzdeckung = false;
            if (hv != null)
                istZusatzdeckung = hv.HatVerbundeneLeben();

            // True for disability cover with term life that has no linked lives, for self-employed
            // disability cover, SGU, basic pension, and endowment tariffs on the main insurance.
            // Only in these cases is the yes/no field enabled and the group heading added.
            bool vt6TagVonVPNoetig = (_lebenProdukt.IstBUMitRisikoLV() && !istZusatzdeckung) || _lebenProdukt.IstBUSelbstaendig() || _lebenProdukt.IstSgu() || _lebenProdukt.IstBasisRente() || (hv != null && hv.IstKapitallebensTarif());

            IBT_Meldung meldung;
            bool ktErlaubt = KrankentagegeldErlaubt(_person, this.AlleBuzAuspraegungen, out meldung);
            if (!ktErlaubt)
            {
                // The allowance is deleted before any field is built. In the cases where the
                // person is the insured person, it is deleted for the whole product; in all other
                // cases, only for the given person.
                if (vt6TagVonVPNoetig)
                    BT_ZVS_TG6.LoescheKrankenTagegeld(TAA);
                else
                    BT_ZVS_TG6.LoescheKrankenTagegeld(TAA, _person);

                // These three checks end the method without adding any field. In any other
                // disallowed case, the yes/no field is still shown, with its message, so the user
                // can see why the cover is unavailable.
                if (hv != null)
                {
                    if (hv.IstJuniorSchutzBriefOhneVersorger() || hv.IstHonorartarif())
                        return;
                }

                if (IstRechtVorhanden(BT_Rechtezugriff.FA_SchulunfaehigkeitTaetigkeitslisteEingeschraenkt, AktuellerBenutzer))
                    return;

                if (_lebenProdukt.IstNES())
                    return;
            }
                     
            // The heading is added only outside the calculator tab, and it is always deactivated.
            // GetGruppeZusatzversicherungenBU passes no tab key, so from that path this check
            // depends only on vt6TagVonVPNoetig.
            if (vt6TagVonVPNoetig && _tabSchluessel != "Rechner")
            {
                var gruppeKrankenTagegeld = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeKrankenTagegeld", "Krankentagegeld-Versicherung für ZALRORIX-Versicherte (Arbeitnehmer und Selbstständige)");
                gruppeKrankenTagegeld.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                TAA.GetErstesKrankenProdukt(_person.PartnerID);

                _gruppe.Add(gruppeKrankenTagegeld);
            }

            // MVP-Deckung
            BT_ErfassungsfeldInfo<bool?> krankentagegeldMvpEfi = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "KrankentagegeldJN",
                AnzeigeText = BT_ZVS_TG6.Feldtext,
                PflichtFeld = true,
                StandardWert = false,
                UpdateNoetig = true
            };

            // Starts as an empty string, so the Contains checks below are safe even when the
            // permission check returned no message.
            string meldungstext = string.Empty;
            if (meldung != null)
            {
                krankentagegeldMvpEfi.AddMeldung(meldung);
                meldungstext = meldung.Text;
            }

            // A disallowed field becomes display-only unless the message mentions the monthly
            // disability pension or the occupational status. In those two cases the field stays
            // editable, because the user can presumably change those inputs to make the cover
            // allowed.
            if (!ktErlaubt && !meldungstext.Contains("monatliche BU-Rente") && !meldungstext.Contains("beruflicher Stellung"))
                krankentagegeldMvpEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

            // When the cover does not depend on the insured person, the field is shown but
            // deactivated, whether or not the cover is allowed.
            if (!vt6TagVonVPNoetig)
                krankentagegeldMvpEfi.AddKennzeichen(BT_Kennzeichen.Deaktiviert);

            if (_tabSchluessel == "Rechner")
            {
                // In the calculator the default-rate field is hidden, so the rate goes into the
                // label instead. For example, a default of 30 turns the label into "<field text>
                // (Tagessatz 30 EUR)".
                krankentagegeldMvpEfi.AnzeigeText = $"{krankentagegeldMvpEfi.AnzeigeText} (Tagessatz {standardWertBeschriftung} EUR)";
            }

            krankentagegeldMvpEfi.AddTo(_gruppe, _person, GetWertZvsObj, SetWertInZvsObj);

            // When the cover is not allowed, only the yes/no field is added and the default-rate
            // field is skipped.
            if (!ktErlaubt)
                return;

            // BUZ-Vorgabe
            BT_ErfassungsfeldInfo<decimal?> krankentagegeldVorgabe = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "KrankentagegeldVorgabewert",
                AnzeigeText = BT_ZVS_TG6.TagessatzFeldtext,
                Einheit = "EUR",
                AuswahlListe = new List<BT_AuswahlEintrag<decimal?>> { new BT_AuswahlEintrag<decimal?> { Schluessel = BT_ZVS_TG6.Standardwert(), Wert = standardWertBeschriftung } },
                StandardWert = BT_ZVS_TG6.Standardwert(),
                PflichtFeld = false,
                UpdateNoetig = false
            };            

            // The selection list holds exactly one entry, the default rate, so the user cannot
            // choose any other rate.
            krankentagegeldVorgabe.AddTo(_gruppe, tag, GetWertZvsObj, SetWertInZvsObj);

            // Without health insurance in TAA, the rate is hidden but marked mandatory, and the
            // default is written into the field's value. The rate is then set without the user
            // entering anything. These flags are set after AddTo on the same field object.
            if (!TAA.HatKrankenVersicherung())
            {
                krankentagegeldVorgabe.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                krankentagegeldVorgabe.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                krankentagegeldVorgabe.Wert = krankentagegeldVorgabe.StandardWert;
            }

            if (_tabSchluessel == "Rechner")
            {
                // In the calculator the field stays hidden for good. Elsewhere, a condition on the
                // group ties its visibility to KrankentagegeldJN being true.
                krankentagegeldVorgabe.AddKennzeichen(BT_Kennzeichen.Unsichtbar);                
            }
            else
            {
                //Bedingung zum ein- bzw. ausblenden des Vorgabewertes
                _gruppe.AddBedingung(BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("KrankentagegeldJN", BT_Vergleich.Gleich, true, new[] { krankentagegeldVorgabe.Schluessel }));
            }            
        }

        /// <summary>        
        /// Kann die Funktionalität Krankentagegeld genutzt werden.
        /// </summary>
        /// <param name="_person">Die Person, für die die Funktionalität genutzt werden soll.</param>
        /// <param name="_meldung">Gibt an, warum die Funktionalität nicht erlaubt ist.</param>
        /// <returns>True, wenn die Funktionalität genutzt werden kann, ansonsten false.</returns>
        public bool KrankentagegeldErlaubt(BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen, out IBT_Meldung _meldung)
        {
            // The main life product is always checked. When a second main insurance exists and the
            // BU compass is active, the second product is checked only if the first check passed.
            bool erlaubtHauptlebensversicherung = new BT_ZVS_TG6(TAA, LebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul()).IstKrankentagegeldTG6Erlaubt(_person, out _meldung);
            if (LebenProduktMitZweiterHV != null)
            {
                if (IstBUkompass && erlaubtHauptlebensversicherung)
                {
                    bool erlaubtZusatzversicherung;
                    // This second check overwrites _meldung, so the caller sees the message from
                    // the second product. If the first check failed, its own message is kept.
                    erlaubtZusatzversicherung = new BT_ZVS_TG6(TAA, LebenProduktMitZweiterHV, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul()).IstKrankentagegeldTG6Erlaubt(_person, out _meldung);
                    if (erlaubtHauptlebensversicherung && erlaubtZusatzversicherung)
                        return true;
                    else
                        return false;
                }
            }
            return erlaubtHauptlebensversicherung;
        }

        /// <summary>
        ///  Die Vorgabe der garantierten Erlebensfallleistung wird in die Gruppe eingefügt
        /// </summary>
        /// <param name="_gruppe">Gruppe in die die EFIs eingefügt werden</param>
        /// <param name="_lebenProdukt">Das ed.Bipro.Leben.Produkt</param>
        /// <param name="_voreinstellungen">Voreinstellungen</param>
        public void VorgabeGarantierteErlebensfallleistungEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            // Nothing is added when the getter returns null, which happens for a missing product,
            // no main insurance, or no guaranteed survival benefit.
            BT_ErfassungsfeldInfo<string> info = GetVorgabeGarantierteErlebensfallleistungEfi(_lebenProdukt, _voreinstellungen);
            if (info != null)
            {
                info.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }
        }

        /// <summary>
        /// Liefert das Erfassungsfeld der Vorgabe der garantierten Erlebensfallleistung, oder null,
        /// wenn das Produkt keine garantierte Erlebensfallleistung hat (eine gespeicherte Vorgabe wird dann gelöscht).
        /// </summary>
        public BT_ErfassungsfeldInfo<string> GetVorgabeGarantierteErlebensfallleistungEfi(BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            // A missing product or main insurance returns null without deleting anything. The
            // stored preset is deleted only when a main insurance exists without a guaranteed
            // benefit.
            if (_lebenProdukt == null)
                return null;

            // Der Hauptvertrag wird für die Initialisierung benötigt.
            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.HatGarantierteErlebensfallleistung())
            {
                // The label depends on whether the product is a company pension (bAV); for other
                // products the value is a percentage of the sum of contributions. The maximum
                // option is the default until a preset replaces it.
                BT_ErfassungsfeldInfo<string> info = new BT_ErfassungsfeldInfo<string>
                {
                    AnzeigeText = _lebenProdukt.IstBav() ? "Garantierte Erlebensfallleistung" : "Garantierte Erlebensfallleistung in % der Beitragssumme",
                    Schluessel = "VorgabeGarantierteErlebensfallleistung",
                    PflichtFeld = false,
                    UpdateNoetig = true,
                    StandardWert = BT_VorgabeGarantierteErlebensfallleistung.AuswahlMaximal.Schluessel,
                };
                if (IstRentenkompass && _lebenProdukt.IstBasisRente())
                {
                    info.Schluessel = "VorgabeGarantierteErlebensfallleistungBasisrenteImKompass"; // für individuelle Oberfläche des Rentenkompassvom Standard-ED abweichenden Schlüssel erstellen
                }
                // The preset is applied after the key switch above, so the preset step works on
                // the field with its final key.
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(info, _voreinstellungen);
                info.AuswahlListe = BT_VorgabeGarantierteErlebensfallleistung.ListeVorgabeGarantierteErlebensfallleistung(_lebenProdukt).ToList();

                return info;
            }
            else
            {
                // This getter has a side effect: for a product with no guaranteed survival
                // benefit, the stored preset is removed from the main insurance, so no stale value
                // stays on the product.
                BT_VorgabeGarantierteErlebensfallleistung.Loesche(hauptVersicherung);
            }
            return null;
        }

        /// <summary>
        /// Fügt die Beitragsgarantiestufe in die Gruppe ein.
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_voreinstellungen"></param>
        public void BeitragsgarantieStufeEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            // Like the survival benefit field, this field is added only when the getter returns a
            // field, and the value goes through the protection getter and setter.
            BT_ErfassungsfeldInfo<int?> info = GetBeitragsgarantieStufeEfi(_lebenProdukt, _voreinstellungen);
            if (info != null)
            {
                info.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }
        }

        /// <summary>
        /// Liefert das Erfassungsfeld der Beitragsgarantiestufe, oder null, wenn keine Stufe abgefragt
        /// wird (die Stufe wird dann im Produkt geleert).
        /// </summary>
        public BT_ErfassungsfeldInfo<int?> GetBeitragsgarantieStufeEfi(BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.HatGarantierteErlebensfallleistung())
            {
                // The level is only asked for when the guaranteed survival benefit uses option
                // Auswahl2. With any other option, control falls through to clear the level below.
                if (hauptVersicherung.VorgabeGarantierteErlebensfallleistung == BT_ST_VorgabeGarantierteErlebensfallleistung.Auswahl2)
                {
                    // The label is empty, and input is limited to values from 0 to 150.
                    var info = new BT_ErfassungsfeldInfo<int?>
                    {
                        AnzeigeText = "",
                        Schluessel = "BeitragsgarantieStufe",
                        PflichtFeld = false,
                        UpdateNoetig = true,
                        Min = 0,
                        Max = 150
                    };

                    if (hauptVersicherung.VorgabeGarantierteErlebensfallleistung == BT_ST_VorgabeGarantierteErlebensfallleistung.Auswahl2)
                    {
                        // The default is level 75. Presets override it only when
                        // IstVoreinstellungBl is false; in the preset mode itself, the default
                        // stays at 75.
                        info.StandardWert = BT_BeitragsgarantieStufeInfo.Auswahl75.Schluessel;

                        if (!IstVoreinstellungBl)
                            BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(info, _voreinstellungen);
                    }

                    info.AuswahlListe = BT_BeitragsgarantieStufeInfo.ListeBeitragsgarantieStufen(_lebenProdukt).ToList();
                    return info;
                }
            }

            // Whenever no level field is returned after a main insurance was found, the level
            // stored in the BiPRO main insurance is cleared by filling it with null.
            BT_BeitragsgarantieStufeInfo.FuelleBipro(hauptVersicherung, null);
            return null;
        }

        /// <summary>
        /// Fügt die Efi BuBedingung in die Efi - Gruppe ein.
        /// Die Bedingungen der versicherten Person der Hauptversicherung (falls diese eine BU hat) haben Vorrang und werden angezeigt.
        /// </summary>
        /// <param name="_gruppe">Die Efi-Gruppe</param>
        /// <param name="_lebenProdukt">Das BiPro - Leben - Produkt</param>
        /// <param name="_person">Die Person für die die Efi eingefügt werden soll.</param>
        public void BuBedingungenEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt, BT_Person _person, BT_ArbeitskraftAbsicherung _aka)
        {
            // No field is added when the product, the main insurance or the working capacity cover
            // is missing, or in preset mode. Of _aka, only whether it is null is used.
            if (_lebenProdukt == null)
                return;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung == null)
                return;

            if (IstVoreinstellungBl)
                return;

            if (_aka != null)
            {
                // The 50 option is the default. UpdateNoetig is false for company pension (bAV)
                // products, as the inline note explains.
                var info = new BT_ErfassungsfeldInfo<string>
                {
                    AnzeigeText = "BU-Bedingungen",
                    Schluessel = "BuBedingungen",
                    PflichtFeld = false,
                    StandardWert = BT_BUBedingungen.Auswahl50.Schluessel,
                    UpdateNoetig = !_lebenProdukt.IstBav()// bei Riestermigration darf nicht refresht werden, weil sonst Änderungen auf Rentensteigerung in der NVG verloren gehen
                };

                IBT_Meldung meldung = null;
                info.AuswahlListe = BT_BUBedingungen.ListeBuBedingungen().ToList();
                // If the 25/75 clause is not allowed for this product and person, only that option
                // is removed from the list, and the reason is attached to the field.
                if (!BT_BUBedingungen.Ist2575KlauselErlaubt(_lebenProdukt, _person, TarifBegrenzungen, out meldung))
                {
                    info.AuswahlListe.RemoveAll(_eintrag => _eintrag.Schluessel == BT_BUBedingungen.Auswahl2575.Schluessel);
                    info.AddMeldung(meldung);
                }

                // When the given person is not the insured person of the main insurance and that
                // person has a working capacity cover, the field becomes display-only with a hint.
                // Its default then takes the terms of that person's first cover, so both people
                // keep the same terms.
                BT_Person versichertePerson = hauptVersicherung.GetVersichertePerson(PartnerListe);
                if (versichertePerson != null && _person.PartnerID != versichertePerson.PartnerID)
                {
                    var aka = _lebenProdukt.GetArbeitskraftAbsicherungen(this.AlleBuzAuspraegungen, versichertePerson).FirstOrDefault();
                    if (aka != null)
                    {
                        info.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        info.AddHinweis(SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisAuswahl2VPidentisch1VP, true);
                        BT_BUBedingungen bubed = BT_BUBedingungen.Create(aka);
                        // If no terms can be derived from that cover, the field keeps the 50
                        // default but stays display-only.
                        if (bubed != null)
                            info.StandardWert = bubed.Schluessel;
                    }
                }

                info.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }
        }

        /// <summary>
        /// BUZ JA/NEIN EFI wird erstellt und zur Gruppe hinzugefügt.
        /// Es wird überprüft, ob eine BUZ für die VP erlaubt ist oder nicht. Dementsprechend wird im EFI ein Kennzeichen gesetzt (IstNurAnzeige).
        /// 
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_person"></param>
        public void ArbeitskraftAbsichernVPEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt, BT_Person _person)
        {
            // The permission check fills this list. Only the first message is shown on the field,
            // even if the check added more than one.
            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();
            var buzJNEfi = BT_LebenEfiFactory.BUZJNEfi;
            if (!BuzErlaubtFuerErfassung(_lebenProdukt, _person, meldungen))
            {
                // When BUZ is not allowed, the field is display-only, has no setter and is not
                // mandatory, and any existing BUZ for this person is deleted. The field still
                // appears in the group, so the user sees the message.
                buzJNEfi.AddNurAnzeigeUndKeinSetter();
                buzJNEfi.PflichtFeld = false;
                BT_ZVS_Buz.LoescheBuz(_lebenProdukt, _person);
            }

            if (meldungen.Count() > 0)
                buzJNEfi.AddMeldung(meldungen.FirstOrDefault());

            buzJNEfi.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
        }

        /// <summary>
        /// MVP-BUZ JA/NEIN EFI wird erstellt und zur Gruppe hinzugefügt.
        /// Es wird überprüft, ob eine BUZ für die MVP erlaubt ist oder nicht. Dementsprechend wird im EFI ein Kennzeichen gesetzt (IstNurAnzeige).
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_mvp"></param>
        public void ArbeitskraftAbsichernMVPEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt, BT_Person _mvp)
        {
            var meldungen = new List<IBT_Meldung>();
            // Same flow as the insured-person field above, but with its own key,
            // BuzEingeschlossenMvp, and a field created here rather than taken from
            // BT_LebenEfiFactory.
            var buzJNMvpEfi = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "BuzEingeschlossenMvp",
                AnzeigeText = "Arbeitskraft absichern",
                PflichtFeld = true,
                UpdateNoetig = true
            };

            // Not allowed means display-only, no setter, not mandatory, and the BUZ stored for
            // this person is deleted.
            if (!BuzErlaubtFuerErfassung(_lebenProdukt, _mvp, meldungen))
            {
                buzJNMvpEfi.AddNurAnzeigeUndKeinSetter();
                buzJNMvpEfi.PflichtFeld = false;
                BT_ZVS_Buz.LoescheBuz(_lebenProdukt, _mvp);
            }

            if (meldungen.Count() > 0)
                buzJNMvpEfi.AddMeldung(meldungen.FirstOrDefault());

            buzJNMvpEfi.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
        }

        

        #region Angebotsplus Erfassungsreiterinhalte
        #region Angebotspluserfassungsfelder
        /// <summary>
        /// Gibt das fertige ErfassungsfeldinfoArray für den Aktualisieren/Angebotspluserfassungsfelder - Button zurück.
        /// </summary>
        /// <param name="_prüfen"></param>
        /// <returns></returns>
        public virtual List<BT_ErfassungsfeldInfo> GetAngebotPlusErfassungsfelder(bool _prüfen = false)
        {
            // The base implementation returns null, so callers must handle null unless a derived
            // class overrides this.
            return null;
        }
        #endregion
        #region Angebotserfassungsfelder
        /// <summary>
        /// Gibt das fertige ErfassungsfeldinfoArray für den Aktualisieren/Angebotserfassungsfelder - Button zurück.
        /// </summary>
        /// <param name="_prüfen"></param>
        /// <returns></returns>
        public virtual List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool _prüfen = false)
        {
            // Returns null in the base class, like the other virtual field builders in this
            // region.
            return null;
        }

        #endregion

        #region Produkterfassungsfelder
        /// <summary>
        /// Gibt das fertige ErfassungsfeldinfoArray für den Aktualisieren/Produkterfassungsfelder - Button zurück.
        /// </summary>
        /// <param name="_prüfen"></param>
        /// <returns></returns>
        public virtual List<BT_ErfassungsfeldInfo> GetProduktErfassungsfelder(bool _prüfen = false)
        {
            // Returns null in the base class; a derived class has to override it to supply product
            // fields.
            return null;
        }

        #endregion

        #region Hauptversicherung
        /// <summary>
        /// Gibt die Efigruppe mit der Hauptversicherung samt allen Erfassungsfelder zurück.
        /// </summary>
        /// <param name="_prüfen"></param>
        /// <returns></returns>
        protected internal virtual BT_ErfassungsfeldInfo GetGruppeHauptversicherung(bool _prüfen)
        {
            // Returns null in the base class, so there is no main insurance group unless an
            // override supplies one.
            return null;
        }
        #endregion

        #region Zusatzversicherungen

        /// <summary>
        /// Gibt die Efigruppe mit allen Zusatzversicherung samt der enthaltenen Erfassungsfelder zurück.
        /// </summary>
        /// <param name="_prüfen"></param>
        /// <returns></returns>
        protected internal virtual BT_ErfassungsfeldInfo GetGruppeZusatzversicherungen(BT_Person _person, bool _pruefen)
        {
            // Returns null in the base class; GetGruppeZusatzversicherungenBU below builds the
            // disability variant.
            return null;
        }

        /// <summary>
        /// Setzt die ZUsatzversicherungs Gruppe für BU-Versicherung (Zusatzversicherungen mit einem MVP)
        /// </summary>
        /// <param name="_lebenProdukt">Das LebenProdukt, wo die Gruppe anzufügen ist.</param>        
        /// <returns></returns>
        protected internal BT_ErfassungsfeldInfo GetGruppeZusatzversicherungenBU(BT_Produkt _lebenProdukt, BT_Person _person)
        {

            // For basic-abilities products (Grundfaehigkeit), the disability, accident disability
            // and sickness allowance fields are all skipped. Quick help, surplus investment and
            // craftsman protection are still handled.
            bool istGrundfaehigkeit = (IstGrundfaehigkeit);
            BT_ErfassungsfeldInfo gruppeZusaetzlicheAbsicherung = BT_LebenEfiFactory.GruppeZusaetzlicheAbsicherung;
            // The allowed add-on covers are computed once and passed to every builder, so all of
            // them judge against the same list.
            List<BT_AuswahlEintrag<string>> zvsErlaubt = BT_ZVSInfo.ZVSErlaubt(_lebenProdukt, TarifBegrenzungen);
            List<IBT_Meldung> meldungenSh = new List<IBT_Meldung>();
            // The quick help check runs once and fills meldungenSh. Its result is shared by the
            // disability fields and the quick help fields, so the two cannot disagree.
            bool? schnellHilfeInitWert = BT_ZVS_SH.SHErlaubt(_lebenProdukt, _person, zvsErlaubt, this.AlleBuzAuspraegungen, meldungenSh, IstBUkompass, IstRechtVorhanden(BT_Rechtezugriff.FA_SchulunfaehigkeitTaetigkeitslisteEingeschraenkt, AktuellerBenutzer));

            if (!istGrundfaehigkeit)
            {
                AbsicherungArbeitskraftEfisBUHinzufuegen(gruppeZusaetzlicheAbsicherung, _lebenProdukt, _person, zvsErlaubt, schnellHilfeInitWert);

                AbsicherungArbeitskrafUnfallBuz(gruppeZusaetzlicheAbsicherung, _lebenProdukt, _person, zvsErlaubt);
            }

            // In the BU compass no quick help fields are added, even though the quick help result
            // above was still computed and used for the disability fields.
            if (!IstBUkompass)
            {
                SchnellHilfeEfisHinzufuegen(gruppeZusaetzlicheAbsicherung, _lebenProdukt, _person, zvsErlaubt, schnellHilfeInitWert, meldungenSh);
            }

            if (BT_ZVSInfo.AnlageUeberschuesseZVSErlaubt(_lebenProdukt, _person))
            {
                FuegeAnlageDerUeberschuesseZVSHinzu(gruppeZusaetzlicheAbsicherung, _lebenProdukt, _person);
            }

            if (!istGrundfaehigkeit)
            {
                // No tab key is passed, so the sickness allowance builder follows its
                // non-calculator path: the heading may be added and a visibility condition is set
                // on the default rate.
                KrankentagegeldEfisHinzufuegen(gruppeZusaetzlicheAbsicherung, _lebenProdukt, _person);
            }

            // For non-SGU products, craftsman protection is removed from the sales product here,
            // so a stored cover is cleared whenever this group is built.
            if (_lebenProdukt.IstSgu())
                gruppeZusaetzlicheAbsicherung.Add(GetGruppeHandwerkerSchutz(_lebenProdukt, _person));
            else
                BT_Unfall.handwerkerschutzEntfernen(VerkaufsProdukt);

            // If no builder added a child, null is returned instead of an empty group.
            if (gruppeZusaetzlicheAbsicherung.KindInfos.Count == 0)
                return null;

            return gruppeZusaetzlicheAbsicherung;
        }
        #endregion
        #endregion

        #region Reiter Debug
        /// <summary>
        /// Gibt die BT_ErfassungsfeldInfo für den Debug Reiter der Steuerung des Angebotsplus-Tabs zurück.
        /// </summary>
        /// <returns>Debugbereich samt der EFI's</returns>
        public virtual BT_ErfassungsfeldInfo GetDebugButtonsFuerAngebotPlusReiter()
        {
            // Developer view is granted either by the user's right or by the intermediary's
            // special developer password in Daten. Either side may be null without failing the
            // check.
            bool istEntwicklerSicht = (AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht)) ||
                                      (Daten != null && Daten.HatVermittlerBesonderesPasswortFuerEntwickler());

            if (istEntwicklerSicht)
            {
                var debugInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeileDebug", "Button Zeile");
                // The group is laid out as a single column at the top. It gets the debug buttons
                // and then the button for BiPRO print data.
                debugInfo.Typ = BT_Typ.EinspaltigOben;

                GetDebugButtonsOhneMitErgebnissen(debugInfo);
                BT_BasisOF.BiproFuerDruckButtonHinzu(debugInfo);

                return debugInfo;
            }
            // For users without developer view there is no debug area, and null is returned.
            return null;
        }

        #endregion

        #region getter/setter

        /// <summary>
        /// Gibt den Wert des Versicherungsschutzes zurück.
        /// </summary>
        /// <param name="_erfassungsfeldInfo">Das Versicherungsschutzerfassungsfeld</param>
        public object getWertVersicherungsschutzObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _produkt)
        {
            // Adapts the object-typed getter used by the fields: any object that is not a
            // BT_Produkt, including null, yields null instead of an exception.
            var biProProdukt = _produkt as BT_Produkt;
            return biProProdukt == null ? null : GetWertVersicherungsschutz( _erfassungsfeldInfo, biProProdukt);
        }

       


        #endregion
    }
}
