/*
 * Builds the input-field descriptors (BT_ErfassungsfeldInfo) for the life-insurance screen: the
 * disability rider (BUZ) pension fields, the service-scope field, the craftsman-protection group
 * and the surplus-investment group. Each builder creates a field, sets its default, choice list,
 * limits and messages, then calls AddTo to attach it to a parent group together with the
 * GetWertZvsObj/SetWertInZvsObj accessors that read and write the bound object. The builders share
 * the instance state AlleBuzAuspraegungen, PartnerListe, AktuellerBenutzer, TAA and
 * VerkaufsProdukt. The guaranteed pension increase (Rd) and the extended benefit period (Ra)
 * exclude each other, so each of their fields gets an error when the other is present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using Unfall;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;


namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// OF für das Sparte Leben
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Events
        #region BuzRChangedEvents

        /// <summary>
        /// Handles a change of the BUZ pension and passes it on only while further rider updates
        /// are still possible for this product.
        /// </summary>
        public void EventBuzRChanged(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            // When the product no longer allows rider updates, the change is ignored and
            // BetreibeBuzRChanged does not run.
            if (IstWeitereZvsAktualisierungMoeglich(_lebenProdukt))
            {
                BetreibeBuzRChanged(_lebenProdukt, _person);
            }
        }

        #endregion //buzRChangedEvents

        #region buzRdChanged-events

        /// <summary>
        /// baut Produkt neu wenn sich die Garantierte Rentensteigerung (BUZ) geändert hat 
        /// </summary>
        public void EventGarantierteRentensteigerungChanged(BT_Produkt _produkt, BT_Person _person)
        {
            // The same guard as in EventBuzRChanged: without it the product would be rebuilt even
            // though no further rider update may take place.
            if (IstWeitereZvsAktualisierungMoeglich(_produkt))
            {
                BetreibeGarantierteRentensteigerungChanged(_produkt, _person);
            }
        }

        /// <summary>
        /// Baut nach den aktuellen Informationen aus dem Produkt den Rentensteigerung-EFI 
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_person"></param>
        protected void BuzGarantierteRentensteigerungEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe,
            BT_Produkt _lebenProdukt, BT_Person _person)
        {
            // The product and the person are bound together as one tuple, so the getter and setter
            // passed to AddTo can reach both when reading or writing the value.
            Tuple<BT_Produkt, BT_Person> daten = new Tuple<BT_Produkt, BT_Person>(_lebenProdukt, _person);
            // The choice list assigned here is the object that the RemoveAll below narrows when Rd
            // is not allowed.
            var efiRentensteigerungBeiBuz = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "RentensteigerungBeiBuz",
                AnzeigeText = "Garantierte Rentensteigerung",
                Einheit = "%",
                StandardWert = 0m,
                AuswahlListe = BT_RentensteigerungInfo.Liste,
                PflichtFeld = false,
                UpdateNoetig = true,
            };
            List<IBT_Meldung> listeSoll = new List<IBT_Meldung>();
            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            // For an IstBieneMaja product the person counts as a third person. It counts as the
            // second person only when the main insurance is a junior protection letter with one
            // provider and this person is its insured partner. For all other products the kind
            // stays Nicht_Definiert.
            BT_TarifBegrenzungen.BT_PersonEnum personEnum = BT_TarifBegrenzungen.BT_PersonEnum.Nicht_Definiert;
            if (_lebenProdukt.IstBieneMaja())
            {
                personEnum = BT_TarifBegrenzungen.BT_PersonEnum.Dritte_Person;
                if (hauptVersicherung.IstJuniorSchutzBriefEinVersorger() &&
                    _person.PartnerID == hauptVersicherung.VersichertePerson.PartnerID)
                {
                    personEnum = BT_TarifBegrenzungen.BT_PersonEnum.ZweitePerson;
                }
            }
            // Checks Rd against the rider options that BT_ZVSInfo.ZVSErlaubt allows for this
            // person kind. Any reasons for refusal are collected in listeSoll.
            if (!BT_ZVS_BuzRd.BuzRdErlaubt(
                _lebenProdukt,
                _person,
                AlleBuzAuspraegungen,
                BT_ZVSInfo.ZVSErlaubt(_lebenProdukt, TarifBegrenzungen, personEnum),
                listeSoll,
                IstBUkompass))
            {
                // When Rd is not allowed, every entry except "keine" is removed, so the user can
                // only select no increase. The first collected reason is attached to the field.
                efiRentensteigerungBeiBuz.AuswahlListe
                                         .RemoveAll(
                                             _eintrag =>
                                             _eintrag.Schluessel !=
                                             BT_RentensteigerungInfo.getRentensteigerungKeine().Schluessel);
                efiRentensteigerungBeiBuz.AddMeldung(listeSoll.FirstOrDefault());
            }

            // Rd and Ra cannot be combined, so an existing Ra tariff for this person turns the
            // field into an error.
            if (_lebenProdukt.HatBuzRa(_person))
            {
                var fabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                efiRentensteigerungBeiBuz.AddMeldung(fabrik.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler,
                    BT_ST_Meldung.FehlerBedingungNichtErfuellt,
                    "Garantierte Rentensteigerung ist bei Tarif Ra nicht möglich."));
            }
            // Attaches the field to the group with the product/person tuple as its binding target.
            efiRentensteigerungBeiBuz.AddTo(
                _gruppe,
                daten,
                GetWertZvsObj,
                SetWertInZvsObj);
        }

        #endregion //buzRdChanged-events

        #region buzRaChanged-Events

        /// <summary>
        /// Baut nach den aktuellen Informationen aus dem Produkt den Rentensteigerung-EFI 
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_person"></param>
        /// <param name="_zvsErlaubt"></param>
        /// <param name="_aktuellerBenutzer"></param>
        protected void BuzVerlaengerteLeistungsdauerRaEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe,
            BT_Produkt _lebenProdukt, BT_Person _person, List<BT_AuswahlEintrag<string>> _zvsErlaubt,
            IBT_Benutzer _aktuellerBenutzer)
        {
            // A required yes/no field that defaults to false. Its binding target is the person
            // alone, not a product/person tuple.
            var efiBuzVerlaengerteLeistungsdauerJN = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "BuzVerlaengerteLeistungsdauerJN",
                AnzeigeText = "Gegenüber Versicherungsdauer verlängerte Leistungsdauer (Tarif Ra)",
                StandardWert = false,
                PflichtFeld = true,
                UpdateNoetig = true,
            };
            // Mirrors the Rd check: an existing Rd for the person makes Ra an error.
            if (_lebenProdukt.HatBuzRd(_person))
            {
                var fabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                efiBuzVerlaengerteLeistungsdauerJN.AddMeldung(fabrik.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler,
                    BT_ST_Meldung.FehlerBedingungNichtErfuellt,
                    "Tarif Ra ist bei garantierter Rentensteigerung nicht möglich."));
            }
            List<IBT_Meldung> listeSoll = new List<IBT_Meldung>();
            // When Ra is not allowed, the flag is reset to false in the product, the field becomes
            // display-only, and the first reason is shown. This keeps the stored value and the UI
            // from contradicting each other.
            if (!BT_ZVS_BuzRa.BuzRaErlaubt(
                _lebenProdukt,
                _person,
                AlleBuzAuspraegungen,
                _zvsErlaubt,
                listeSoll,
                _aktuellerBenutzer))
            {
                BT_ZVS_BuzRa.SetBuzVerlaengerteLeistungsdauerJN(
                    false,
                    _lebenProdukt,
                    _person,
                    AlleBuzAuspraegungen,
                    PartnerListe);
                efiBuzVerlaengerteLeistungsdauerJN.AddKennzeichen(
                    BT_Kennzeichen.NurAnzeige);
                if (listeSoll.Count > 0)
                {
                    IBT_Meldung meldung = listeSoll.FirstOrDefault();
                    if (meldung != null)
                    {
                        // The severity is forced to error, whatever severity BuzRaErlaubt gave the
                        // message.
                        meldung.ArtID = BT_ST_Meldungsart.Fehler;
                        efiBuzVerlaengerteLeistungsdauerJN.AddMeldung(
                            meldung);
                    }
                }
            }
            efiBuzVerlaengerteLeistungsdauerJN.AddTo(
                _gruppe,
                _person,
                GetWertZvsObj,
                SetWertInZvsObj);
        }

        #endregion //buzRaChanged-Events
        #endregion //Events

        #region Berechnungen

        /// <summary>
        /// Holt den maximalen BUZ Renteneintritt (Max Angebot, Standard etc.).
        /// </summary>
        protected virtual void HoleBegrenzungBuzEndalterRente(BT_Produkt _lebenProdukt, BT_Person _person,
            BT_ErfassungsfeldInfo<int?> _endalterRenteEfi)
        {
            // Without a product or a main insurance there is nothing to limit, and the field keeps
            // its current limits.
            if (_lebenProdukt == null) { return; }
            if (_lebenProdukt.GetHauptVersicherung() == null) { return; }

            // Sets the field's limits from the maximum end age first. The steps below can only
            // lower them.
            BestueckeEfiMitBuzMaxEndalterB(_lebenProdukt, _person, AktuellerBenutzer, _endalterRenteEfi, PartnerListe);

            // Looks up the contribution-waiver coverage (BB) of this person. The pension may not
            // run past its end age.
            var arbeitskraftAbsicherung = _lebenProdukt.GetBeitragsbefreiungB(_person);

            // Obergrenze Endalter mit der von BB absichern
            if (arbeitskraftAbsicherung == null) { return; }
            // Caps Max at the BB end age and rewrites the error text to match. Example: Max 67 and
            // BB Endalter 65 give Max 65, with FehlerMaxEndalter formatted with 65. If either
            // value is null, the lifted comparison is false and nothing changes.
            if (_endalterRenteEfi.Max > arbeitskraftAbsicherung.Endalter && _endalterRenteEfi.Max.HasValue &&
                arbeitskraftAbsicherung.Endalter.HasValue)
            {
                _endalterRenteEfi.Max = arbeitskraftAbsicherung.Endalter;
                _endalterRenteEfi.MaxFehlerText = string.Format(Resources.FehlerMaxEndalter,
                    _endalterRenteEfi.Max);
            }

            // Standardwert anpassen
            if (_endalterRenteEfi.StandardWert.HasValue && _endalterRenteEfi.Max.HasValue)
            {
                // Keeps the default within the cap. Example: default 67 and Max 65 give a default
                // of 65. A default at or below Max is left as it is.
                if (_endalterRenteEfi.Max < _endalterRenteEfi.StandardWert && _endalterRenteEfi.Max.HasValue &&
                    _endalterRenteEfi.StandardWert.HasValue)
                {
                    _endalterRenteEfi.StandardWert = _endalterRenteEfi.Max;
                }
            }
        }

        #endregion

        #region EFIs
        /// <summary>
        /// Erstellt nach den aktuellen Informationen aus dem Produkt den BuzRenteVersichertBisAlter
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_person"></param>
        /// <param name="_alleBuzAuspraegungen"></param>
        protected void BuzRenteVersichertBisAlterEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe,
                                        BT_Produkt _lebenProdukt, BT_Person _person,
            List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen)
        {
                    // Without a BUZ pension for this person the field is not built at all.
                    if (!_lebenProdukt.HatBuzR(_alleBuzAuspraegungen, _person))
        {
            return;
        }
            Tuple<BT_Produkt, BT_Person> daten = new Tuple<BT_Produkt, BT_Person>(_lebenProdukt, _person);
            var efiBuzRenteVersichertBisAlter = BT_LebenEfiFactory.BuzEndalterRenteEfi(_lebenProdukt, _person);

            // The limits are applied before Min and the error texts are filled in. This lets a
            // text already set by the capping step win over the generic ones below.
            HoleBegrenzungBuzEndalterRente(_lebenProdukt, _person, efiBuzRenteVersichertBisAlter);
            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            // Min falls back to the minimum pension start age only when the limit step left it
            // empty.
            if (efiBuzRenteVersichertBisAlter.Min == null)
            {
                efiBuzRenteVersichertBisAlter.Min = BT_ZVS_Buz.GetBuzRenteBeginnMindestAlter(_lebenProdukt, _person,
                    AlleBuzAuspraegungen);
            }

            // Error texts are added only where none exists yet, so the one written in
            // HoleBegrenzungBuzEndalterRente is kept.
            if (efiBuzRenteVersichertBisAlter.Max != null && efiBuzRenteVersichertBisAlter.MaxFehlerText == null)
            {
                efiBuzRenteVersichertBisAlter.MaxFehlerText = string.Format(Resources.FehlerMaxEndalter,
                    efiBuzRenteVersichertBisAlter.Max);
            }

            if (efiBuzRenteVersichertBisAlter.Min != null && efiBuzRenteVersichertBisAlter.MinFehlerText == null)
            {
                efiBuzRenteVersichertBisAlter.MinFehlerText = string.Format(Resources.FehlerMinEndalter,
                    efiBuzRenteVersichertBisAlter.Min);
            }

            // The field is attached before the warning below is added. The warning goes onto the
            // same field object.
            efiBuzRenteVersichertBisAlter.AddTo(
                _gruppe,
                daten,
                GetWertZvsObj,
                SetWertInZvsObj);
            // Compares the person's age at the main insurance's expiry with the BUZ pension end
            // age. Example: age 67 at Ablauf_DateTime and a pension end age of 65 give the warning
            // that the rider is shorter than the main insurance.
            var lebensalter = _person.Lebensalter(hauptVersicherung.Ablauf_DateTime);
            var endalterRente = BT_ZVS_BuzR.GetBuzEndalterRente(_lebenProdukt, _person,
                AlleBuzAuspraegungen);

            // If either age is unknown, no comparison is made and no warning is added.
            if (!lebensalter.HasValue || !endalterRente.HasValue)
            {
                return;
            }
            if (lebensalter > endalterRente && lebensalter.HasValue && endalterRente.HasValue)
            {
                var meldungsFabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                efiBuzRenteVersichertBisAlter.AddMeldung(meldungsFabrik.GetBT_Meldung(
                    BT_ST_Meldungsart.Warnung,
                    BT_ST_Meldung.FehlerBedingungNichtErfuellt,
                    Resources.HinweisZVSAbgekuerztGegenueberHV));
            }
        }

        /// <summary>
        /// Berechnet die Auswahlliste sowie Meldungen für einen Leistungsumfang; Rein OF Methode
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_person"></param>
        /// <param name="_aktuellerBenutzer"></param>
        /// <param name="_berufkriterien"></param>
        /// <returns></returns>
        protected BT_ErfassungsfeldInfo<string> GetBuzLeistungsumfangEfi(BT_Produkt _lebenProdukt,
            BT_Person _person, IBT_Benutzer _aktuellerBenutzer, BT_Berufkriterien _berufkriterien)
        {
            // BT_BULeistungsumfangInfo.Liste fills this list with messages while it computes the
            // allowed choices.
            var meldungen = new List<IBT_Meldung>();
            var efiBuzLeistungsumfang = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "BuzLeistungsumfang",
                AnzeigeText = "Leistungsumfang",
                StandardWert = BT_BUVersicherungsSchutzInfo.StandardWertLeistungsUmfang.Wert.ToString(),
                PflichtFeld = false,
                UpdateNoetig = true
            };
            // The choice list is built before the null check on the product below, so Liste
            // receives the product as given.
            efiBuzLeistungsumfang.AuswahlListe = BT_BULeistungsumfangInfo.Liste(_lebenProdukt, _person, meldungen, _aktuellerBenutzer, _berufkriterien).ToList();
            if (meldungen.Count() > 0)
            {
                // Only the first collected message is shown.
                efiBuzLeistungsumfang.AddMeldung(meldungen.FirstOrDefault());
            }
            if (_lebenProdukt != null)
            {
                if (_lebenProdukt.IstNES())
                {
                    // NES products hide the field and drop its required flag, so it does not block
                    // input.
                    efiBuzLeistungsumfang.AddUnsichtbarUndKeinPflichtfeld();
                }
                if (_lebenProdukt.IstBieneMaja())
                {
                    // For IstBieneMaja products a change of this field does not trigger an update.
                    efiBuzLeistungsumfang.UpdateNoetig = false;
                }
            }

            return efiBuzLeistungsumfang;
        }
        #endregion
        #region GruppenEFI

        /// <summary>
        /// Erstellt die Gruppe Handwerkerschutz nach den aktuellen Informationen aus dem Produkt
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_person"></param>
        /// <returns></returns>
        protected BT_ErfassungsfeldInfo GetGruppeHandwerkerSchutz(BT_Produkt _produkt, BT_Person _person)
        {
            // Creates the bold heading group that receives every field built below.
            BT_ErfassungsfeldInfo gruppe =
                BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("Handwerkerschutz",
                "Grundfähigkeit-UnfallSchutz");
            BT_ErfassungsfeldInfo<bool?> efiHandwerkerschutzJN = BT_UnfallEFIFactory.HandwerkerSchutzEFI;
            // With the special-treatment right, the yes/no field is display-only. The assignment
            // replaces any existing Kennzeichen instead of adding one.
            if (BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.FA_SonderbehandlungenFamilienschutz,
                AktuellerBenutzer))
            {
                efiHandwerkerschutzJN.Kennzeichen =
                    BT_Kennzeichen.NurAnzeige;
            }

            // Binds the yes/no field to the person, with the field's own default passed
            // explicitly.
            efiHandwerkerschutzJN.AddTo(gruppe,
                _person,
                GetWertZvsObj,
                efiHandwerkerschutzJN.StandardWert,
                SetWertInZvsObj);

            // The accident fields, and the premium, are built only when TAA has an accident rider.
            // They are bound to the SUH insurance taken from the sales product, not to the person.
            if (TAA.HatUnfallZusatzVersicherung())
            {
                var verkauf = VerkaufsProdukt;
                var suhVersicherung = BT_Unfall.holeSUHVersicherungAusDemVerkaufsprodukt(verkauf);
                BT_ErfassungsfeldInfo<string> efiDauerHandwerker = BT_UnfallEFIFactory.DauerHandwerkerEfi;
                efiDauerHandwerker.AddTo(gruppe,
                    suhVersicherung,
                    GetWertZvsObj,
                    efiDauerHandwerker.StandardWert,
                    SetWertInZvsObj);
                BT_UnfallEFIFactory.RisikogruppeEFI.AddTo(gruppe,
                    suhVersicherung,
                    GetWertZvsObj);

                var efiInvaliditaetGrundsummeEfi = BT_UnfallEFIFactory.InvaliditaetGrundsummeEfi;
                efiInvaliditaetGrundsummeEfi.AddTo(gruppe,
                    suhVersicherung,
                    GetWertZvsObj,
                    efiInvaliditaetGrundsummeEfi.StandardWert,
                    SetWertInZvsObj);

                BT_ErfassungsfeldInfo<decimal?> efiInvaliditaetHoechstsumme =
                    BT_UnfallEFIFactory.InvaliditaetHoechstsummeEfi;
                efiInvaliditaetHoechstsumme.AddTo(gruppe,
                    suhVersicherung,
                    GetWertZvsObj,
                    efiInvaliditaetHoechstsumme.StandardWert,
                    SetWertInZvsObj);
                BT_UnfallEFIFactory.AktivSchadenEFI.AddTo(gruppe,
                    suhVersicherung,
                    GetWertZvsObj);
                BT_ErfassungsfeldInfo<string> efiDynamikHandwerkerschutzEfi =
                    BT_UnfallEFIFactory.DynamikHandwerkerschutzEfi;
                efiDynamikHandwerkerschutzEfi.AddTo(gruppe,
                    suhVersicherung,
                    GetWertZvsObj,
                    efiDynamikHandwerkerschutzEfi.StandardWert,
                    SetWertInZvsObj);

                // Computes the craftsman-protection premium from the coverage's base sum, term and
                // payment mode.
                BT_Deckung deckung = BT_Unfall.holeDeckungAusDemVerkaufsprodukt(verkauf);
                decimal? grundsumme = BT_Unfall.holeGrundsummeAusDeckung(deckung);
                // The premium stays -1 when the coverage has no base sum.
                decimal beitrag = -1;
                // A missing Dauer is created so that LaufzeitJahre can be read in the calculation.
                if (deckung.Dauer == null)
                {
                    deckung.Dauer = new BT_Dauer();
                }
                if (grundsumme != null)
                {
                    beitrag = BT_Unfall.beitragBerechnen(
                        (decimal)grundsumme,
                        deckung.Dauer.LaufzeitJahre,
                        TAA.Zahlungsart);
                }
                // Writes the premium back into the BiPRO sales product. When there is no base sum,
                // the value written is -1.
                BT_Unfall.setzeBeitragFuerHandwerkerschutzInBIPRO(verkauf, beitrag, TAA.Zahlungsart);
            }
            return gruppe;
        }

        /// <summary>
        /// Erstellt die Gruppe Überschussinvest nach den aktuellen Informationen aus dem Produkt
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_person"></param>
        /// <returns></returns>
        protected BT_ErfassungsfeldInfo GetGruppeUeberschussinvestFuerWeitereZvs(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            // The group uses a 2:1 page split and a bold display, and it holds only the
            // surplus-investment field.
            var efiGruppeUeberschussinvest = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnlageDerUeberschuesse", "Überschussbeteiligung");
            efiGruppeUeberschussinvest.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
            efiGruppeUeberschussinvest.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
            FuegeAnlageDerUeberschuesseZVSHinzu(efiGruppeUeberschussinvest, _lebenProdukt, _person);
            return efiGruppeUeberschussinvest;
        }

        /// <summary>
        /// Fügt EFI für Anlage der Überschüsse hinzu
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_person"></param>
        private void FuegeAnlageDerUeberschuesseZVSHinzu(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt, BT_Person _person)
        {
            var meldungen = new List<IBT_Meldung>();
            // The choices come from the allowed surplus uses for this product and person. Messages
            // are added to meldungen through the ref parameter. The default starts as null and is
            // set below.
            var efiAnlageDerUeberschuesse = new BT_ErfassungsfeldInfo<string>
            {
                AnzeigeText = "Anlage der Überschüsse",
                Schluessel = "AnlageDerUeberschuesse",
                AuswahlListe = BT_WeitereZvsBasis.AnlageUeberschuesseListe(_lebenProdukt, _person,
                    BT_LebenBasis.AlleArbeitskraftAuspraegungen, ref meldungen),
                StandardWert = null,
                PflichtFeld = true,
                UpdateNoetig = false
            };


            // With no choices at all, the default stays null.
            if (efiAnlageDerUeberschuesse.AuswahlListe != null &&
                efiAnlageDerUeberschuesse.AuswahlListe.Count() > 0)
            {
                //auf Beitragsverrechnung setzen, falls einstellbar, ansonsten erste AuswahlListe                    
                if (efiAnlageDerUeberschuesse.AuswahlListe.Any(_eintrag => _eintrag.Schluessel ==
                    BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08.Wert.ToString()))
                {
                    efiAnlageDerUeberschuesse.StandardWert =
                        BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08.Wert.ToString();
                }
                else
                {
                    efiAnlageDerUeberschuesse.StandardWert = efiAnlageDerUeberschuesse.AuswahlListe.FirstOrDefault().Schluessel;
                }
            }

            // Only the first message from the list builder is attached to the field.
            if (meldungen.Count() > 0)
            {
                efiAnlageDerUeberschuesse.AddMeldung(meldungen.FirstOrDefault());
            }
            // Binds the field to the person. Because UpdateNoetig is false, a change here does not
            // trigger an update.
            efiAnlageDerUeberschuesse.AddTo(_gruppe,
                _person,
                GetWertZvsObj,
                SetWertInZvsObj);
        }
        #endregion
    }
}
