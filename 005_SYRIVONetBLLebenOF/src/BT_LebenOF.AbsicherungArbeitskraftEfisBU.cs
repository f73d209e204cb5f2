 /*
  * Builds the input fields for the BU and accident-BU riders and for SchnellHilfe in a life
  * insurance product, and removes those riders from the product when they are not allowed. Each
  * method decides per product and person whether a rider is permitted. It then either adds field
  * infos to the passed group, each bound through GetWertZvsObj and SetWertInZvsObj, or calls the
  * matching delete routine. Messages collected while checking permission, and a shared hint
  * produced by GetMeldungSchnellHilfeUndUbuZnichtGleichzeitig, are attached to the yes/no fields
  * so the user sees why an option is missing.
  */
 using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;

// BIPRO-Refs:
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;

// SYRIVO-Refs:
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.BasisOF;
using Unfall;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Service.Config;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Leben;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Absicherung bei Dienst-Unfähigkeit

        /// <summary>
        /// Adds the BU rider header and yes/no field when the main insurance is a risk or
        /// death-benefit policy. If BUZ is allowed and the product is not a selbständige BU, it
        /// adds the protection, scope, end-age, pension and surplus fields. Otherwise it removes
        /// the BUZ from the product, except for a selbständige BU with SchnellHilfe whose
        /// _shErlaubt is true.
        /// </summary>
        protected void AbsicherungArbeitskraftEfisBUHinzufuegen(
            BT_ErfassungsfeldInfo _gruppe,
            BT_Produkt _lebenProdukt,
            BT_Person _person,
            List<BT_AuswahlEintrag<string>> _zvsErlaubt,
            bool? _shErlaubt
            )
        {
            #region Vorbedingungen prüfen

            if (_lebenProdukt == null)
            {
                return;
            }

            // Product and person are paired as the binding target, so the getter and setter read
            // and write the rider of this person in this product.
            Tuple<BT_Produkt, BT_Person> tupelProduktPartner = new Tuple<BT_Produkt, BT_Person>(_lebenProdukt, _person);

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            // Fetched before any branching because both the allowed branch (87) and the
            // not-allowed branch (191) flag this field.
            BT_ErfassungsfeldInfo<bool?> buzJNEfi = BT_LebenEfiFactory.BUZJNEfi;

            #endregion

            #region Absicherung: Arbeitskraft / BU hinzufügen

            /* Die Events laufen analog zur Java-Oberflaeche alle durch.
             * Ausblendung kommt über Bedingungenliste, die durch diese Event-Methoden
             * in die Bedingungenliste des Events gepackt wurden.
             */

            if (hauptVersicherung != null && hauptVersicherung.IstRisikoOderTodesfallversicherung())
            {

                #region Gruppeninformation

                BT_ErfassungsfeldInfo gruppeAbsicherungArbeitskraftEFI = BT_LebenEfiFactory.GruppeAbsicherungArbeitskraftEFI;

                _gruppe.Add(gruppeAbsicherungArbeitskraftEFI);

                #endregion



                #region BUZJN

                // Only a getter is passed here, unlike the detail fields below, which also receive
                // SetWertInZvsObj.
                buzJNEfi.AddTo(_gruppe, tupelProduktPartner, this.GetWertZvsObj);


                buzJNEfi.AddKennzeichen(BT_Kennzeichen.StartMehrfachAuswahl);

                #endregion
            }



            /* Arbeitskraft-Absicherung / BU */
            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();

            // BUZErlaubt fills meldungen with the reasons for a refusal. These are used only in
            // the else branch, where the first one is attached to the yes/no field.
            bool buzErlaubt = BT_ZVS_Buz.BUZErlaubt(_lebenProdukt, _person, this.AktuellerBenutzer, this.TarifBegrenzungen, this.AufrufAusSerienangebot, this.PartnerListe, meldungen);

            bool selbststaendig = _lebenProdukt.IstBUSelbstaendig();


            // The else branch runs when BUZ is not allowed or when the product is a selbständige
            // BU, because then the BU is not an add-on rider.
            if (buzErlaubt && !selbststaendig)
            {
                #region BUZ hinzufügen

                /* Absicherung von Arbeitskraft anzeigen, wenn Auspraegung "erfassbar" ist.*/
                if (_lebenProdukt.HatArbeitskraftAbsicherung(AlleBuzAuspraegungen, _person))
                {

                    /* Liste der Auspräungen */
                    List<BT_ArbeitskraftAbsicherung> arbeitskraftAbsicherungListe = _lebenProdukt.GetArbeitskraftAbsicherungen(AlleBuzAuspraegungen, _person);


                    #region BUZ hinzufügen

                    // In BU-Kompass mode the factory selection list is replaced by the
                    // Kompass-specific list. The default value is set to Rente in either case.
                    BT_ErfassungsfeldInfo<string> bUVersicherungsSchutzEfi = BT_LebenEfiFactory.BUVersicherungsSchutzEfi(_lebenProdukt);

                    if (this.IstBUkompass)
                    {
                        bUVersicherungsSchutzEfi.AuswahlListe = BT_BUVersicherungsSchutzInfo.ListeBUKompass(_lebenProdukt);
                    }

                    bUVersicherungsSchutzEfi.StandardWert = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente.Wert.ToString();

                    bUVersicherungsSchutzEfi.AddTo(_gruppe, tupelProduktPartner, this.GetWertZvsObj, this.SetWertInZvsObj);
                    #endregion



                    #region arbeitskraft bei unfall auswahl leistungsumfang für berufsunfähigkeitsversicherungTIT_DW1
                    // The person's occupation criteria decide which scope options the
                    // Leistungsumfang field offers.
                    BT_Berufkriterien berufDerVersichertenPerson = BT_LebenBerufe.GetBerufkriterien(_person);

                    GetBuzLeistungsumfangEfi(_lebenProdukt, _person, this.AktuellerBenutzer, berufDerVersichertenPerson).AddTo(_gruppe, tupelProduktPartner, this.GetWertZvsObj, this.SetWertInZvsObj);

                    // The end age of the premium waiver is added for every allowed BUZ. The
                    // pension-specific fields below are added only when the product has a BUZ-R.
                    BuzEndalterBeitragsbefreiungEfiHinzufuegen(_gruppe, _lebenProdukt, _person, AlleBuzAuspraegungen);

                    // leistung 
                    if (_lebenProdukt.HatBuzR(AlleBuzAuspraegungen, _person))
                    {
                        // The pension fields are added in a fixed order. The Karenzzeit field
                        // follows them here, while in the else branch it is the only field added
                        // after the end age.
                        BuzGarantierteRentensteigerungEfiHinzufuegen(_gruppe, _lebenProdukt, _person);
                        BuzVerlaengerteLeistungsdauerRaEfiHinzufuegen(_gruppe, _lebenProdukt, _person, _zvsErlaubt, AktuellerBenutzer);
                        BuzRentenleistungBisAlterEfiHinzufuegen(_gruppe, _lebenProdukt, _person);
                        BuzRenteVersichertBisAlterEfiHinzufuegen(_gruppe, _lebenProdukt, _person, AlleBuzAuspraegungen);
                        BT_LebenEfiFactory.BuzHoeheDerRenteEfi(_lebenProdukt).AddTo(_gruppe, tupelProduktPartner, this.GetWertZvsObj, this.SetWertInZvsObj);
                        BuzVorgabeWertEfiHinzufuegen(_gruppe, _lebenProdukt, _person);

                        BuKarenzzeitEfiHinzufuegen(_gruppe, _lebenProdukt, _person);

                        // ÜBERSCHUSSBEWERTUNG
                        BT_ErfassungsfeldInfo<string> anlageDerUeberschuesseEfi = BT_LebenEfiFactory.AnlageDerUeberschuesseEfi(_lebenProdukt, _person, AlleBuzAuspraegungen, AktuellerBenutzer);
                        // The surplus field is marked as not requiring an update on change, unlike
                        // the BUZ default-value field, which sets UpdateNoetig to true.
                        anlageDerUeberschuesseEfi.UpdateNoetig = false;
                        // When the factory provides no default but offers choices, the first
                        // entry's key becomes the default. The Count check makes FirstOrDefault
                        // non-null here.
                        if ((anlageDerUeberschuesseEfi).StandardWert == null && (anlageDerUeberschuesseEfi).AuswahlListe.Count > 0)
                        {
                            anlageDerUeberschuesseEfi.StandardWert = anlageDerUeberschuesseEfi.AuswahlListe.FirstOrDefault().Schluessel;
                        }
                        anlageDerUeberschuesseEfi.AddTo(_gruppe, tupelProduktPartner, GetWertZvsObj, SetWertInZvsObj, false);
                    }
                    else
                    {
                        BuKarenzzeitEfiHinzufuegen(_gruppe, _lebenProdukt, _person);
                    }
                    #endregion

                    // maximale berufliche Umorientierung in den ersten 18 Monaten ... 

                    BuBedingungenEfiHinzufuegen(_gruppe, _lebenProdukt, _person, arbeitskraftAbsicherungListe.FirstOrDefault());

                }
                #endregion
            }
            else
            {

                // For a selbständige BU that carries SchnellHilfe, the BUZ stays only if
                // SchnellHilfe is explicitly allowed. In every other case of this branch it is
                // deleted.
                if (selbststaendig && _lebenProdukt.HatZvsSchnellHilfe(_person))
                {
                    // Both null and false delete the BUZ. Only true keeps it, so an undecided
                    // SchnellHilfe state also removes the rider.
                    if (!(_shErlaubt == true)) // nicht "==" wegen Meldung, nicht != wegen !Selbstständig, 
                    {
                        // schnellhilfe - nicht gewählt --> buz entfernen
                        BT_ZVS_Buz.LoescheBuz(_lebenProdukt, _person);
                    }
                }
                else
                {
                    BT_ZVS_Buz.LoescheBuz(_lebenProdukt, _person);
                }


                buzJNEfi.AddKennzeichen(BT_Kennzeichen.StartMehrfachAuswahl); // bleibt evtl sichtbar wegen Meldung
                // Only the first refusal reason from BUZErlaubt is shown. If there is none,
                // FirstOrDefault yields null.
                buzJNEfi.AddMeldung(meldungen.FirstOrDefault());
            }
            #endregion
        }

        #endregion

        #region Absicherung bei Dienst-Unfähigkeit

        /// <summary>
        /// Handles the accident-BU variants UB and UR together. If at least one is allowed and the
        /// call does not come from a series offer, it adds the group, the yes/no field and the
        /// detail fields. In every other case the U-BUZ is deleted from the product. When neither
        /// variant is allowed, a display-only yes/no field carries the refusal reason, outside
        /// Kompass only.
        /// </summary>
        protected void AbsicherungArbeitskrafUnfallBuz(
            BT_ErfassungsfeldInfo _gruppe,
            BT_Produkt _lebenProdukt,
            BT_Person _person,
            List<BT_AuswahlEintrag<string>> _zvsErlaubt
            )
        {

            /* Gruppe zur Arbeitskraftsbeiunfall-absicherung.
             * Da das Event nur alle 3 Sekunden abgefeuert wird, laeuft der Check hier durch.
             */
            #region Gruppe Arbeitkraft bei Unfall

            List<IBT_Meldung> meldungenUbuZ = new List<IBT_Meldung>();
            // Each variant gets its own message list, so a refusal reason can be traced to UB or
            // UR.
            List<IBT_Meldung> meldungenUbuR = new List<IBT_Meldung>();

            // Read once and shared by both ZVS checkers, so UB and UR are evaluated against the
            // same tariff limits.
            BT_TarifBegrenzungen tarifBegrenzungen = this.TarifBegrenzungen;

            // wenn kompass kein dienstbezogener Unfall

            if (!this.IstBUkompass)
            {
                // TIT_DW2
                BT_ErfassungsfeldInfo gruppeArbeitskraftBeiUnfallEFI =
                BT_LebenEfiFactory.GruppeAbsicherungUnfallBuzEFI;

                // The header group is added only outside BU-Kompass. In Kompass mode the
                // accident-BU section has no header of its own.
                _gruppe.Add(gruppeArbeitskraftBeiUnfallEFI);
            }

            BT_ZVS_Ubuz_UB zvsUB = new BT_ZVS_Ubuz_UB(_lebenProdukt, tarifBegrenzungen, this.AktuellerBenutzer, this.PartnerListe, this.GetModul(TAA));
            BT_ZVS_Ubuz_UR zvsUR = new BT_ZVS_Ubuz_UR(_lebenProdukt, tarifBegrenzungen, this.AktuellerBenutzer, this.PartnerListe, this.GetModul(TAA));

            // Each check fills only its own list. Either result alone is enough to show the U-BUZ
            // input below.
            bool erlaubtUbuZ = zvsUB.UbuzUBErlaubt(_person, _zvsErlaubt, IstBUkompass, meldungenUbuZ);
            bool erlaubtUbuR = zvsUR.UbuzURErlaubt(_person, _zvsErlaubt, IstBUkompass, meldungenUbuR);


            BT_ErfassungsfeldInfo<bool?> uBUZJNEfi = BT_LebenEfiFactory.UBUZJNEfi;

            if (!erlaubtUbuZ && !erlaubtUbuR)
            {
                /* Nur neutrale Anzeige */
                uBUZJNEfi.AddNurAnzeigeUndKeinSetter();

                /* löschen aus Produkt */
                BT_ZVS_Ubuz.LoescheUBuz(_lebenProdukt, _person);

                // The UB reason takes precedence. Example: UB refused with a message and UR
                // refused without one gives the UB message; if UB has none, the UR message is
                // used.
                IBT_Meldung meldung = meldungenUbuZ.FirstOrDefault() ?? meldungenUbuR.FirstOrDefault();
                if (meldung != null)
                {
                    uBUZJNEfi.AddMeldung(meldung);
                }

                /* Zustandsanzeige aber anzeigen */
                if (!this.IstBUkompass)
                {
                    // Only the getter is bound, matching AddNurAnzeigeUndKeinSetter, so the field
                    // shows the current state without writing back.
                    uBUZJNEfi.AddTo(_gruppe, _person, this.GetWertZvsObj);

                }
            }



            // A call from a series offer never shows the U-BUZ input, even when a variant is
            // allowed. The else branch then removes the U-BUZ.
            if (!AufrufAusSerienangebot && (erlaubtUbuZ || erlaubtUbuR))
            {
                #region Gruppeninformation für U-BUZ hinzufügen



                BT_ErfassungsfeldInfo gruppeArbeitskraftBeiUnfallEFI = BT_LebenEfiFactory.GruppeArbeitskraftBeiUnfallEFI;
                // This group is rendered without an expander.
                gruppeArbeitskraftBeiUnfallEFI.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);

                _gruppe.Add(gruppeArbeitskraftBeiUnfallEFI);

                #endregion

                #region U-BUZ J/N hinzufügen

                // The hint appears on the U-BUZ field when an SBU main insurance already carries
                // SchnellHilfe. The helper returns null in the other cases.
                uBUZJNEfi.AddMeldung(GetMeldungSchnellHilfeUndUbuZnichtGleichzeitig(_lebenProdukt, uBUZJNEfi.Schluessel, _person));

                uBUZJNEfi.AddTo(_gruppe, _person, this.GetWertZvsObj);
                #endregion

                // Adds the detail fields of the accident-BU rider under the group just added.
                ArbeitskraftUbuzEfisHinzufuegen(_person, _lebenProdukt, _gruppe, true);

            }
            else
            {
                // löschen aus Produkt
                BT_ZVS_Ubuz.LoescheUBuz(_lebenProdukt, _person);
            }

            #endregion
        }

        #endregion

        #region Absicherung bei Krankheit

        /// <summary>
        /// "funktioniert" nur als gleichzeitige Ausprägung mit UBUZ, nicht mit SGU
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_person"></param>
        /// <param name="_gruppe"></param>
        protected void SchnellHilfeEfisHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt, BT_Person _person, List<BT_AuswahlEintrag<string>> _zvsErlaubt, bool? shErlaubt, List<IBT_Meldung> _meldungenSH)
        {
            #region Vorbedingungen prüfen

            // Without a main insurance nothing is added, not even the SchnellHilfe header group.
            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
            {
                return;
            }
            #endregion

            #region GruppeEFI zur SchnellHilfe hinzufügen
            // The header is added before permission is known. At the end it is flagged invisible
            // for the excluded main insurance types.
            BT_ErfassungsfeldInfo gruppeSchnellHilfeEFI = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeSchnellHilfe", "SchnellHilfe");
            _gruppe.Add(gruppeSchnellHilfeEFI);
            #endregion

            #region EFI zum Kennzeichen des SchnellHilfeVersichert hinzufügen
            // Built before the branch so that both paths can attach messages. It is added to the
            // group at 337 when allowed, or at 486 otherwise.
            BT_ErfassungsfeldInfo<bool?> schnellHilfeVersichertJN = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "SchnellHilfeVersichertJN",
                AnzeigeText = "Versichern",
                StandardWert = true,
                PflichtFeld = false,
                UpdateNoetig = true
            };
            schnellHilfeVersichertJN.AddMeldung(GetMeldungSchnellHilfeUndUbuZnichtGleichzeitig(_lebenProdukt, schnellHilfeVersichertJN.Schluessel, _person));

            // Only an explicit true shows the SchnellHilfe details. Null and false both take the
            // removal branch.
            if (shErlaubt == true)
            {
                #region Schnell-Hilfe-Kennzeichen hinzufügen

                schnellHilfeVersichertJN.AddTo(_gruppe, _person, this.GetWertZvsObj, this.SetWertInZvsObj);

                BT_ErfassungsfeldInfo<string> leistungsArtSHEfi = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "SchnellHilfeLeistung",
                    AnzeigeText = "Art der Leistung",
                    StandardWert = BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung.Wert.ToString(),
                    PflichtFeld = true,
                    UpdateNoetig = true,
                    AuswahlListe = BT_ZVS_SH.Liste()
                };
                // The kind of benefit is never shown, but its default Sofortleistung is still
                // bound and written through the setter.
                leistungsArtSHEfi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

                leistungsArtSHEfi.AddTo(_gruppe, _person, this.GetWertZvsObj, this.SetWertInZvsObj);

                BT_ErfassungsfeldInfo<decimal?> shVorgabeWertEFI = new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "SchnellHilfeVorgabewert",
                    AnzeigeText = "Kapitalleistung",
                    Einheit = "EUR",
                    PflichtFeld = true,
                    UpdateNoetig = false
                };
                shVorgabeWertEFI.AnzeigeFormat = "#,##0";
                // The maximum sum depends on the current user, while the minimum is fixed. Each
                // error text is built only when its bound exists.
                shVorgabeWertEFI.Min = BT_ZVS_SH.MinSummeSH();
                shVorgabeWertEFI.Max = BT_ZVS_SH.MaxSummeSH(this.AktuellerBenutzer);

                if (shVorgabeWertEFI.Min != null)
                {
                    shVorgabeWertEFI.MinFehlerText = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMinVorgabewertEUR, shVorgabeWertEFI.AnzeigeText, shVorgabeWertEFI.Min);
                }
                if (shVorgabeWertEFI.Max != null)
                {
                    shVorgabeWertEFI.MaxFehlerText = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMaxVorgabewertEUR, shVorgabeWertEFI.AnzeigeText, shVorgabeWertEFI.Max);
                }

                shVorgabeWertEFI.AddTo(_gruppe, _person, this.GetWertZvsObj, this.SetWertInZvsObj);



                BT_ErfassungsfeldInfo<int?> endalterEfiSh = BT_LebenEfiFactory.SchnellHilfeEndalterEfi(_lebenProdukt, _person, AlleBuzAuspraegungen);
                // The SchnellHilfe end age defaults to the end age of the main insurance.
                endalterEfiSh.StandardWert = hauptVersicherung.Endalter;


                // Kompass JOWK 136: "Komfort-BU"-Absicherung
                BT_EnumUnfaehigkeitsZusatzAuspraegungBasis auspraegungSchnellhilfe = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU;

                // Create may return null. In that case the KomfortBU default stays as the
                // characteristic used for the occupation-based end-age limit.
                BT_BULeistungsumfangInfo bu_LeistungsUmfangInfo = BT_BULeistungsumfangInfo.Create(_lebenProdukt, _person);

                if (bu_LeistungsUmfangInfo != null)
                {
                    auspraegungSchnellhilfe = bu_LeistungsUmfangInfo.Auspraegung;
                }

                // The occupation-based maximum end age is applied only when the product is not
                // SGU.
                if (!_lebenProdukt.IstSgu())
                {
                    MaxEndalterAusBerufelisteZurBestueckungEfi(_person, auspraegungSchnellhilfe, endalterEfiSh);
                }


                // Aligns the end-age field after its limits are set and before it is bound.
                GleichschaltenSHEndalter(_lebenProdukt, _person, endalterEfiSh);


                endalterEfiSh.AddTo(_gruppe, _person, this.GetWertZvsObj, this.SetWertInZvsObj);


                #region Warnung SH Endalter < HV Endalter

                BT_ArbeitskraftAbsicherung SHOderSHR = _lebenProdukt.GetSchnellHilfeSHOderSHR(_person);

                // Example: main insurance end age 67 and SchnellHilfe end age 60 gives the hint
                // that the rider ends earlier. Any null end age skips the check.
                if (hauptVersicherung.Endalter != null && SHOderSHR != null && SHOderSHR.Endalter != null && hauptVersicherung.Endalter > SHOderSHR.Endalter)
                {

                    // Hinweis
                    endalterEfiSh.AddMeldung(
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.ZVSAbgekuerztGegenueberHV, SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisZVSAbgekuerztGegenueberHV)
                    );
                }

                #endregion




                // In a series offer the end-age field is flagged and both error texts tell the
                // user to remove and re-add SchnellHilfe to correct the value.
                if (AufrufAusSerienangebot == true)
                {
                    endalterEfiSh.AddKennzeichen(BT_Kennzeichen.StartMehrfachAuswahl);
                    // bleibt unsichtbar wegen Meldung
                    endalterEfiSh.MaxFehlerText = "Der Wert ist nicht zulässig. Bitte löschen Sie die Eingabe durch Auswahl <SchnellHilfe Versichern Nein> und schließen Sie zur Korrektur des Wertes die Schnellhilfe wieder mit ein.";
                    endalterEfiSh.MinFehlerText = "Der Wert ist nicht zulässig. Bitte löschen Sie die Eingabe durch Auswahl <SchnellHilfe Versichern Nein> und schließen Sie zur Korrektur des Wertes die Schnellhilfe wieder mit ein.";
                }



                // Without a DreadDisease characteristic the amount and end-age fields stay bound
                // but are flagged invisible.
                if (! (_lebenProdukt.HatArbeitskraftAbsicherung(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD, _person)) )
                {
                    shVorgabeWertEFI.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    endalterEfiSh.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }



                // Registers a condition on the group that ties the amount and end-age fields to
                // SchnellHilfeVersichertJN being true. Visibility is driven through this condition
                // list.
                BT_DMSchnittstelleErweiterungen.AddBedingung(_gruppe, BT_BedingungFabrik.DelUnsichtbar(
                    "SchnellHilfeVersichertJN",
                    BT_Vergleich.Gleich,
                    true,
                    new string[]{
                        "SchnellHilfeVorgabewert",
                        "SchnellHilfeEndalter"
                    })
                    );

                // Returning here skips the final block, so the yes/no field is added only once (at
                // 337) when SchnellHilfe is allowed.
                return;

                #endregion
            }
            else
            {
                #region Schnell-Hilfe-Kennzeichen nicht gewählt

                // Only the first message from the caller's list is shown.
                IBT_Meldung meldungSH = _meldungenSH.FirstOrDefault();
                if (meldungSH != null)
                {
                    schnellHilfeVersichertJN.AddMeldung(meldungSH);
                }


                // A selbständige BU is removed together with SchnellHilfe, mirroring the check at
                // 179 in the BUZ method.
                if (_lebenProdukt.IstBUSelbstaendig())
                {
                    BT_ZVS_Buz.LoescheBuz(_lebenProdukt, _person);
                }


                BT_ZVS_SH.LoescheSH(_lebenProdukt, _person);
                #endregion
            }
            #endregion

            #region ({true} && RentenHauptVers && !JuniorSchutzBrief && !NES)

            // Because && binds tighter than ||, the group is hidden when the main insurance is a
            // Rente that is a JuniorSchutzBrief without provider, or when it is NES, whatever its
            // type.
            if (hauptVersicherung is BT_Rente && hauptVersicherung.IstJuniorSchutzBriefOhneVersorger()
                || hauptVersicherung.IstNES())
            {
                // bleibt unsichtbar wegen Meldung
                gruppeSchnellHilfeEFI.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            else
            {
                // In all other cases the yes/no field is still shown, so that the refusal message
                // attached at 460 is visible.
                schnellHilfeVersichertJN.AddKennzeichen(BT_Kennzeichen.StartMehrfachAuswahl);
                schnellHilfeVersichertJN.AddTo(_gruppe, _person, this.GetWertZvsObj, this.SetWertInZvsObj);
            }
            #endregion
        }


        /// <summary>
        /// Returns a hint when an SBU main insurance has UR or SchnellHilfe, but not on the field
        /// of the component that is actually present. Example: key UBuzEingeschlossen with UR
        /// present gives null, and the same key with only SchnellHilfe present gives the hint.
        /// Non-SBU products and missing products or main insurances always yield null.
        /// </summary>
        private static IBT_Meldung GetMeldungSchnellHilfeUndUbuZnichtGleichzeitig(BT_Produkt _produkt, string _schluessel, BT_Person _person)
        {
            if (_produkt == null)
            {
                return null;
            }

            BT_Elementarprodukt hauptVersicherung = _produkt.GetHauptVersicherung();

            if (hauptVersicherung == null)
            {
                return null;
            }

            if (hauptVersicherung.IstSbu())
            {
                // The field of a component that is already included gets no hint about itself.
                if (_schluessel == "UBuzEingeschlossen" && _produkt.HatUR(_person))
                {
                    return null;
                }

                if (_schluessel == "SchnellHilfeVersichertJN" && _produkt.HatZvsSchnellHilfe(_person))
                {
                    return null;
                }

                // Reached when the field's own component is absent but the other one, or UR under
                // a different key, is present.
                if (_produkt.HatUR(_person) || _produkt.HatZvsSchnellHilfe(_person))
                {
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.ZVSAbgekuerztGegenueberHV, SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisBeiSBUSchnellHilfeUndBUZnichtGleichzeitig);
                }

            }

            return null;

        } // BT_LebenOF.getMeldungSchnellHilfeUndUbuZnichtGleichzeitig

        #endregion

        #region Methoden: Stelle EFIs zur Pflege der BUZ-Absicherung bereit: Mit Person.Pflegestufe >= 1 || Schnellhilfe ergaenzt
        /// <summary>
        /// <b>Vorbedingungen:</b>
        /// Keine.
        /// <br /><br />
        /// <b>Beschreibung:</b>
        /// Stelle EFIs zur Pflege der BUZ-Absicherung bereit - mit Person.Pflegestufe >= 1 || Schnellhilfe ergaenzt.
        /// </summary>
        /// <param name="_gruppe">EFI-Gruppe</param>
        /// <param name="_produkt">Produkt</param>
        /// <param name="_person">Person</param>
        protected void BuzVorgabeWertEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _produkt, BT_Person _person, string _anzeigetext = null)
        {
            // Adds the BU pension default-value field. Its maximum is derived from the
            // occupation's maximum BUZ pension, and its minimum is 0.
            Tuple<BT_Produkt, BT_Person> tupelProduktPartner = new Tuple<BT_Produkt, BT_Person>(_produkt, _person);

            BT_ErfassungsfeldInfo<decimal?> efiBuzVorgabeWert = BT_LebenEfiFactory.BuzVorgabeBuRenteEfi(_produkt, _person, AlleBuzAuspraegungen);
            // The unit is cleared, so the unit placeholder in the error texts at 573 and 574
            // receives null.
            efiBuzVorgabeWert.Einheit = null;

            // The optional caller text replaces the factory label. Null or empty keeps the factory
            // text.
            if (!string.IsNullOrEmpty(_anzeigetext))
            {
                efiBuzVorgabeWert.AnzeigeText = _anzeigetext;
            }

            efiBuzVorgabeWert.UpdateNoetig = true;


            // A blank occupation leaves Max as the factory set it. A known occupation sets it, and
            // an unknown one clears it.
            string beruf = _person.GetBeruf();
            if (!string.IsNullOrWhiteSpace(beruf))
            {
                BT_Berufkriterien berufkriterien = BT_LebenBerufe.GetBerufkriterien(beruf);
                if (berufkriterien != null)
                {
                    // The maximum is the yearly value divided by 12. Example: BuzMaxRente 24000
                    // gives Max 2000; BuzMaxRente 0 gives null, meaning no upper bound.
                    efiBuzVorgabeWert.Max = (berufkriterien.BuzMaxRente / 12m) == 0 ? null : berufkriterien.BuzMaxRente / 12m;
                }
                else
                {
                    efiBuzVorgabeWert.Max = null;
                }
            }

            efiBuzVorgabeWert.Min = 0;

            // Both error texts are built after Min and Max are final. If Max is null, the max text
            // is still formatted, with an empty value.
            efiBuzVorgabeWert.MinFehlerText = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMinWert, (efiBuzVorgabeWert).AnzeigeText, (efiBuzVorgabeWert).Min, (efiBuzVorgabeWert).Einheit);
            efiBuzVorgabeWert.MaxFehlerText = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMaxWert, (efiBuzVorgabeWert).AnzeigeText, (efiBuzVorgabeWert).Max, (efiBuzVorgabeWert).Einheit);

            efiBuzVorgabeWert.AddTo(_gruppe, tupelProduktPartner, this.GetWertZvsObj, this.SetWertInZvsObj);
        }
        #endregion
    }
}
