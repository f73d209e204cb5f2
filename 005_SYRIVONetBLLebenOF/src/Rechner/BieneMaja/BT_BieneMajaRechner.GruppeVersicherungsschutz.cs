/*
 * Builds the input-field groups for the insurance-coverage part of this calculator. The groups
 * cover the main coverage, the child's and the co-insured provider's occupation data, extra
 * protection for each of them, and the health and accident combination options.
 * GetGruppeVersicherungsschutz is the central path: it reads the main insurance, may swap in the
 * co-insured provider as insured person, then adds fields in a fixed sequence. Most fields are
 * bound to the product through the getWertVersicherungsschutzObj / setWertInVersicherungsschutz
 * delegates. The product is passed by ref so field additions can replace the caller's reference.
 * Shared state such as AufrufAusSerienangebot, KindBieneMaja, MitversicherterVersorger,
 * VerkaufsProdukt and AktuellerBenutzer steers which fields appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.BasisOF;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.BieneMaja
{
    public partial class BT_BieneMajaRechner : BT_LebenOF
    {
        /// <summary>
        /// Adds the child's occupation-status field and practised-activity field to the group,
        /// plus, for a Rente main insurance, the block of further occupational details. When called
        /// from the serial offer with a Rente main insurance, nothing at all is added.
        /// </summary>
        private void BerufsstandAusgeuebteTaetigkeitHinzu(
            BT_ErfassungsfeldInfo gruppe,
            BT_Produkt _lebenProdukt,
            bool _pruefen,
            BT_Person _kind)
        {
            BT_Elementarprodukt _hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            // While kiTaa is true the whole body below is skipped. It becomes true only for the
            // serial-offer plus Rente combination.
            var kiTaa = false;

            if (AufrufAusSerienangebot && _hauptVersicherung is BT_Rente)
            {
                kiTaa = true;
            }

            if (kiTaa == false)
            {
                // The default "not employed" key and a null list are used unless the main
                // insurance is an ArbeitskraftAbsicherung. In that case both switch to the
                // school/student school-incapacity key and its dedicated list.
                var keinBerufSchluessel = BT_BerufsstandInfo.NichtErwerbstaetig.Schluessel;

                List<BT_AuswahlEintrag<string>> berufListe = null;

                if (_hauptVersicherung is BT_ArbeitskraftAbsicherung)
                {
                    keinBerufSchluessel = BT_BerufsstandInfo.SchuelerStudentSchulunfaehigkeit.Schluessel;
                    berufListe = BT_BerufsstandInfo.ListeLebenBieneMajaSchulunfaehigkeit().ToList();
                }

                BerufsstandEfiHinzufuegen(gruppe, _kind,
                    berufListe, keinBerufSchluessel, false, false, false);

                // The default for the practised activity comes from
                // StandardwertBerufFuersKindErmitteln for this same child, and the _pruefen flag
                // is passed through unchanged.
                AusgebuebteTaetigkeitEfiHinzufuegen(
                    gruppe, _kind, VerkaufsProdukt, AktuellerBenutzer,
                    StandardwertBerufFuersKindErmitteln(_kind), false,
                    _pruefen, false, null, false, false);

                // Only a Rente main insurance gets the extra occupational block; an
                // ArbeitskraftAbsicherung gets just the two fields above.
                if (_hauptVersicherung is BT_Rente)
                {
                    BlockWeitereBerufsangabenHinzufuegen(
                        gruppe, _lebenProdukt, _kind, _pruefen, true);
                }
            }
        }

        /// <summary>
        /// Returns a group for the co-insured provider only if three conditions hold: the main
        /// insurance is a junior protection letter with one provider, the product's BieneMajaDaten
        /// has VersorgerMitversichern set to true, and an insured person is found. In every other
        /// case, including a null product or main insurance, it returns null.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeMitversicherterVersorgerFuerAngebotPlus(
            ref BT_Produkt _lebenProdukt, bool _pruefen)
        {
            if (_lebenProdukt == null)
            {
                return null;
            }

            BT_Elementarprodukt _hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (_hauptVersicherung == null)
            {
                return null;
            }

            if (_hauptVersicherung.IstJuniorSchutzBriefEinVersorger() &&
                _lebenProdukt.BieneMajaDaten != null &&
                _lebenProdukt.BieneMajaDaten.VersorgerMitversichern == true)
            {
                // The group is created under the key "GruppeMitVersicherterVersorger" and carries
                // the GruppeOhneExpander marker.
                BT_ErfassungsfeldInfo gruppeMitVersVersorger =
                    BT_ErfassungsfeldFabrik.InfoOberpunkt(
                        "GruppeMitVersicherterVersorger","Mitversicherter Versorger");

                gruppeMitVersVersorger.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
                gruppeMitVersVersorger.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);

                // The person is looked up in TAA.Partnerliste(), whereas
                // GetGruppeVersicherungsschutz resolves its insured person from PartnerListe.
                var mitversichertePerson = _hauptVersicherung.GetVersichertePerson(
                    TAA.Partnerliste());

                if (mitversichertePerson != null)
                {
                    var GeburtsdatumEfiMitVersichertePerson =
                        GeburtsdatumEfiHinzufuegen(
                            gruppeMitVersVersorger, mitversichertePerson);

                    // The birth-date field is flagged UpdateNoetig, the same way the child's
                    // birth-date field is in KindErfassungsfelderHinzufuegen.
                    if (GeburtsdatumEfiMitVersichertePerson != null)
                    {
                        GeburtsdatumEfiMitVersichertePerson.UpdateNoetig = true;
                    }

                    // In the serial offer the provider group holds only the birth date. Occupation
                    // status, activity and further occupational details are added only outside it.
                    if (AufrufAusSerienangebot == false)
                    {
                        BerufsstandEfiHinzufuegen(
                            gruppeMitVersVersorger, mitversichertePerson);

                        AusgebuebteTaetigkeitEfiHinzufuegen(
                            gruppeMitVersVersorger, mitversichertePerson,
                            VerkaufsProdukt, AktuellerBenutzer,
                            null, false, _pruefen);

                        BlockWeitereBerufsangabenHinzufuegen(
                            gruppeMitVersVersorger, _lebenProdukt,
                            mitversichertePerson, _pruefen, true);
                    }

                    // The group is returned even when it contains just the birth-date field, which
                    // happens in the serial offer.
                    return gruppeMitVersVersorger;
                }
            }

            return null;
        }

        /// <summary>
        /// Assembles the main coverage group. The main insurance is dereferenced without a null
        /// check, so the product passed in must have one. Each optional field follows one pattern:
        /// a getter returns null when the field does not apply; otherwise the field is bound to the
        /// product and added to the group.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetGruppeVersicherungsschutz(
            ref BT_Produkt _lebenProdukt,
            List<BT_ErfassungsfeldInfo> _voreinstellungenEfiListe,
            bool _pruefen)
        {
            BT_ErfassungsfeldInfo gruppe = BT_LebenEfiFactory.GetGruppeVersicherungsschutzEfi();

            BT_Elementarprodukt _hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            var personDerHauptversicherung = _hauptVersicherung.GetVersichertePerson(PartnerListe);

            if (personDerHauptversicherung != null)
            {
                // If the main insured person has neither a birth date nor a gender, the product is
                // a one-provider junior protection letter, and MitversicherterVersorger has both
                // values, then that provider becomes the insured person of the main insurance.
                // This happens before any field below reads the product.
                if (personDerHauptversicherung.Geburtsdatum_DateTime == null &&
                    personDerHauptversicherung.Geschlecht == null &&
                    _hauptVersicherung.IstJuniorSchutzBriefEinVersorger())
                {
                    BT_Person versichertePersonMitVersVersorger = MitversicherterVersorger;

                    if (versichertePersonMitVersVersorger != null &&
                        versichertePersonMitVersVersorger.Geburtsdatum_DateTime != null &&
                        versichertePersonMitVersVersorger.Geschlecht != null)
                    {
                        _hauptVersicherung.SetVersichertePerson(versichertePersonMitVersVersorger);
                    }
                }
            }

            // From here the fields are added in this sequence: insurer, insurance start, product
            // line, guarantee settings, death cover, premium terms, ages, durations, annuity
            // options, BUZ and finally the insurer message.
            GesellschaftEfiHinzufuegen(gruppe, _lebenProdukt, _voreinstellungenEfiListe);

            BT_ErfassungsfeldInfo<DateTime?> versicherungsbeginn = GetVersicherungsbeginnEFI(_lebenProdukt);
            if (versicherungsbeginn != null)
            {
                versicherungsbeginn.AddToMitRefLebenProdukt(gruppe, ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            BT_ErfassungsfeldInfo<string> produktlinienEfi =
                GetProduktlinieEfi(_lebenProdukt, _voreinstellungenEfiListe, Voreinstellungsdaten);
            if (produktlinienEfi != null)
            {
                produktlinienEfi.AddToMitRefLebenProdukt(gruppe, ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            VorgabeGarantierteErlebensfallleistungEfiHinzufuegen(gruppe, _lebenProdukt, _voreinstellungenEfiListe);
            BeitragsgarantieStufeEfiHinzufuegen(gruppe, _lebenProdukt, _voreinstellungenEfiListe);

            BT_ErfassungsfeldInfo<string> erfKeinTodesfallschutzEfi =
                GetTodesfallschutzEfi(_lebenProdukt, _voreinstellungenEfiListe);
            if (erfKeinTodesfallschutzEfi != null)
            {
                erfKeinTodesfallschutzEfi.AddToMitRefLebenProdukt(gruppe, ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            // The fatal-injury death benefit is marked SetterNichtAufrufen and made optional, and
            // its Min, Max and both error texts are cleared. As a result no range check or value
            // write-back is configured for it here.
            BT_ErfassungsfeldInfo<string> erfLeistungBeiToedlichenVerletzungenEfi =
                GetTodesfallleistungEfi(_lebenProdukt);
            if (erfLeistungBeiToedlichenVerletzungenEfi != null)
            {
                erfLeistungBeiToedlichenVerletzungenEfi.AddKennzeichen(
                    BT_Kennzeichen.SetterNichtAufrufen);
                erfLeistungBeiToedlichenVerletzungenEfi.PflichtFeld = false;
                erfLeistungBeiToedlichenVerletzungenEfi.Min = null;
                erfLeistungBeiToedlichenVerletzungenEfi.Max = null;
                erfLeistungBeiToedlichenVerletzungenEfi.MinFehlerText = null;
                erfLeistungBeiToedlichenVerletzungenEfi.MaxFehlerText = null;

                erfLeistungBeiToedlichenVerletzungenEfi.AddToMitRefLebenProdukt(gruppe,
                    ref _lebenProdukt, getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            BT_ErfassungsfeldInfo<string> erfHoeheTodesfallLeistungEfi = GetHoeheTodesfallLeistungEfi(
                _lebenProdukt, AktuellerBenutzer, _voreinstellungenEfiListe);
            if (erfHoeheTodesfallLeistungEfi != null)
            {
                erfHoeheTodesfallLeistungEfi.AddToMitRefLebenProdukt(gruppe, ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            // These helpers take the product by ref and add their own fields. They may therefore
            // update _lebenProdukt between the individual AddToMitRefLebenProdukt calls.
            TarifstufeEfiHinzufuegen(gruppe, ref _lebenProdukt);
            ZahlweiseEfiHinzufuegen(gruppe, ref _lebenProdukt);
            VorgabeEfiHinzufuegen(gruppe, ref _lebenProdukt);
            VorgabeWertEfiHinzufuegen(gruppe, ref _lebenProdukt, _pruefen);
            BeitragsdepotEfisHinzufuegen(gruppe, ref _lebenProdukt);
            EintrittsalterMVPEfiHinzufuegen(gruppe, _lebenProdukt);
            EintrittsalterVPEfiHinzufuegen(gruppe, _lebenProdukt);

            BT_ErfassungsfeldInfo<int?> erfVersichertBisAlterEfi =
                GetVersichertBisAlterEfi(_lebenProdukt, _voreinstellungenEfiListe);
            if (erfVersichertBisAlterEfi != null)
            {
                erfVersichertBisAlterEfi.AddToMitRefLebenProdukt(gruppe, ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            // Unlike the other fields, the duration field also receives the main insurance's
            // DauerInJahren() as an extra argument. That value is taken from the main insurance
            // read at the start of the method.
            BT_ErfassungsfeldInfo<int?> erfDauerEfi = GetDauerEfi(_lebenProdukt);
            if (erfDauerEfi != null)
            {
                erfDauerEfi.AddToMitRefLebenProdukt(gruppe, ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    _hauptVersicherung.DauerInJahren(),
                    setWertInVersicherungsschutz);
            }

            BeitragszahlungsdauerEfisHinzufuegen(gruppe, ref _lebenProdukt);

            BT_ErfassungsfeldInfo<int?> erfVersorgungsphaseBisAlterEfi =
                GetVersorgungsphaseBisAlterEfi(_lebenProdukt, _voreinstellungenEfiListe);
            if (erfVersorgungsphaseBisAlterEfi != null)
            {
                erfVersorgungsphaseBisAlterEfi.AddToMitRefLebenProdukt(gruppe, ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            RentengarantiezeitEfiHinzufuegen(gruppe, ref _lebenProdukt, _voreinstellungenEfiListe);
            DynamikEfisHinzufuegen(gruppe, ref _lebenProdukt, _voreinstellungenEfiListe);

            // For a junior protection letter without a provider, the BUZ yes/no field covers the
            // child and is labelled as school/occupational disability protection.
            if (_hauptVersicherung.IstJuniorSchutzBriefOhneVersorger())
            {
                BT_ErfassungsfeldInfo<bool?> efiBUZJN = BT_LebenEfiFactory.BUZJNEfi;
                efiBUZJN.AnzeigeText = "Schul-/Berufsunfähigkeit absichern";

                // BuzErlaubtFuerErfassung collects its reasons in this list. Only the first
                // collected message is later attached to the field, even if there are several.
                List<IBT_Meldung> meldungenZvsBUZ = new List<IBT_Meldung>();

                // When BUZ is not allowed for the child, the field becomes display-only with no
                // setter, is optional, and defaults to false. Any existing BUZ for the child is
                // removed from the product so the product matches that false value.
                if (BuzErlaubtFuerErfassung(_lebenProdukt, KindBieneMaja, meldungenZvsBUZ) == false)
                {
                    efiBUZJN.AddNurAnzeigeUndKeinSetter();
                    efiBUZJN.PflichtFeld = false;
                    efiBUZJN.StandardWert = false;

                    BT_ZVS_Buz.LoescheBuz(_lebenProdukt, KindBieneMaja);
                }

                if (meldungenZvsBUZ.Count > 0)
                {
                    efiBUZJN.AddMeldung(meldungenZvsBUZ.FirstOrDefault());
                }

                efiBUZJN.AddToMitRefLebenProdukt(gruppe, ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            // For a one-provider junior protection letter, the field is the premium waiver on
            // occupational disability of the co-insured provider. The check and the removal use
            // that provider instead of the child.
            if (_hauptVersicherung.IstJuniorSchutzBriefEinVersorger())
            {
                BT_ErfassungsfeldInfo<bool?> efiBUZJN = BT_LebenEfiFactory.BUZJNEfi;
                efiBUZJN.AnzeigeText = "Beitragsbefreiung bei BU des mitversicherten Versorger";

                var mitversichertePerson = MitversicherterVersorger;

                List<IBT_Meldung> meldungenZvsBUZ = new List<IBT_Meldung>();

                if (BuzErlaubtFuerErfassung(_lebenProdukt, mitversichertePerson, meldungenZvsBUZ) == false)
                {
                    efiBUZJN.AddNurAnzeigeUndKeinSetter();
                    efiBUZJN.PflichtFeld = false;
                    efiBUZJN.StandardWert = false;

                    BT_ZVS_Buz.LoescheBuz(_lebenProdukt, mitversichertePerson);
                }

                if (meldungenZvsBUZ.Count > 0)
                {
                    efiBUZJN.AddMeldung(meldungenZvsBUZ.FirstOrDefault());
                }

                // This field is bound to the provider person through GetWertZvsObj rather than to
                // the product setter used for the child's variant above.
                efiBUZJN.AddTo(gruppe, mitversichertePerson, GetWertZvsObj);
            }

            MeldungZuGesellschaftEfiHinzufuegen(gruppe, _lebenProdukt);

            return gruppe;
        }

        /// <summary>
        /// Builds the extra-protection group for the child. The working-capacity subgroup is added
        /// only if three conditions hold: such protection exists for the person, the main insurance
        /// is a Rente, and the product is a junior protection letter without a provider.
        /// </summary>
        protected internal BT_ErfassungsfeldInfo GetGruppeZusaetzlicheAbsicherungKind(ref BT_Produkt _lebenProdukt, BT_Person _person,
            bool _pruefen)
        {
            if (_lebenProdukt == null)
            {
                return null;
            }

            BT_Elementarprodukt _hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (_hauptVersicherung == null)
            {
                return null;
            }

            // zvsErlaubt is derived from the product, the tariff limits and the person type of the
            // main insurance, and is passed on to the working-capacity subgroup.
            var zvsErlaubt = BT_ZVSInfo.ZVSErlaubt(_lebenProdukt, TarifBegrenzungen,
                GetPersonEnumZuEp(_lebenProdukt, _hauptVersicherung));
            var arbeitsKraftVorhanden = _lebenProdukt.HatArbeitskraftAbsicherung(AlleBuzAuspraegungen, _person);

            BT_ErfassungsfeldInfo zusaetzlicheAbsicherungEfi = BT_LebenEfiFactory.GruppeZusaetzlicheAbsicherung;
            // The factory group is re-keyed, and " versichertes Kind" is appended to its existing
            // display text.
            zusaetzlicheAbsicherungEfi.Schluessel = "GruppeZusaetzlicheAbsicherungKind";
            zusaetzlicheAbsicherungEfi.AnzeigeText += " versichertes Kind";

            if (arbeitsKraftVorhanden && _hauptVersicherung is BT_Rente && _hauptVersicherung.IstJuniorSchutzBriefOhneVersorger())
            {
                zusaetzlicheAbsicherungEfi.Add(GetGruppeAbsicherungArbeitskraft(_person, _lebenProdukt, zvsErlaubt));
            }

            // A null person returns null here, after the working-capacity check above has already
            // run.
            if (_person == null)
            {
                return null;
            }

            BT_ErfassungsfeldInfo erfGruppeWeitereZusatzversicherungenEFI = BT_LebenEfiFactory.GruppeWeitereZusatzversicherungenEFI;

            // Both combination subgroups return null when their tariff marker excludes them. The
            // container is attached only if it ended up with at least one child entry.
            erfGruppeWeitereZusatzversicherungenEFI.Add(GetGruppeBieneMajaKrankenZusatzversicherung(_lebenProdukt));
            erfGruppeWeitereZusatzversicherungenEFI.Add(GetGruppeBieneMajaUnfallSchutzKompakt(_lebenProdukt));

            if (erfGruppeWeitereZusatzversicherungenEFI.KindInfos.Count > 0)
            {
                zusaetzlicheAbsicherungEfi.Add(erfGruppeWeitereZusatzversicherungenEFI);
            }

            return zusaetzlicheAbsicherungEfi;
        }

        /// <summary>
        /// Builds the extra-protection group for the co-insured provider, using the LebenProdukt
        /// property instead of a parameter. It returns null for a null person, product or main
        /// insurance, and for any product that is not a one-provider junior protection letter.
        /// </summary>
        protected internal BT_ErfassungsfeldInfo GetGruppeZusaetzlicheAbsicherungMitversicherterVersorger(BT_Person _person, bool _pruefen)
        {
            BT_Produkt _lebenProdukt = LebenProdukt;

            if (_person == null || _lebenProdukt == null)
            {
                return null;
            }

            BT_Elementarprodukt _hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (_hauptVersicherung == null)
            {
                return null;
            }

            if (_hauptVersicherung.IstJuniorSchutzBriefEinVersorger() == false)
            {
                return null;
            }

            var zvsErlaubt = BT_ZVSInfo.ZVSErlaubt(_lebenProdukt, TarifBegrenzungen,
                GetPersonEnumZuEp(_lebenProdukt, _hauptVersicherung));
            // Unlike the child's variant, the working-capacity subgroup is added whenever such
            // protection exists for the person, with no check on the type of main insurance.
            var arbeitsKraftVorhanden = _lebenProdukt.HatArbeitskraftAbsicherung(AlleBuzAuspraegungen, _person);

            BT_ErfassungsfeldInfo zusaetzlicheAbsicherungEfi = BT_LebenEfiFactory.GruppeZusaetzlicheAbsicherung;
            zusaetzlicheAbsicherungEfi.Schluessel = "GruppeZusaetzlicheAbsicherungMitVersicherterVersorger";
            zusaetzlicheAbsicherungEfi.AnzeigeText += " mitversicherter Versorger";

            if (arbeitsKraftVorhanden)
            {
                zusaetzlicheAbsicherungEfi.Add(GetGruppeAbsicherungArbeitskraft(_person, _lebenProdukt, zvsErlaubt));
            }

            return zusaetzlicheAbsicherungEfi;
        }

        /// <summary>
        /// Returns null when the tariff marker L_KeineKVKombiPEGSG1 is present. Otherwise it
        /// returns the group, which stays without the checkbox if the field getter yields null.
        /// </summary>
        public BT_ErfassungsfeldInfo GetGruppeBieneMajaKrankenZusatzversicherung(BT_Produkt _lebenProdukt)
        {
            if (IstTarifVorhanden(BT_Tarifezugriff.L_KeineKVKombiPEGSG1))
            {
                return null;
            }

            BT_ErfassungsfeldInfo gruppe = BT_LebenEfiFactory.GruppeBieneMajaKrankenZusatzversicherung;

            BT_ErfassungsfeldInfo<bool?> efiBieneMajaKrankenZusatzversicherung =
                GetBieneMajaKrankenZusatzversicherungEfi(_lebenProdukt, VoreinstellungenEfiListe);

            if (efiBieneMajaKrankenZusatzversicherung != null)
            {
                // The checkbox is labelled "versichern", flagged UpdateNoetig, and bound to the
                // product like the main coverage fields.
                efiBieneMajaKrankenZusatzversicherung.UpdateNoetig = true;
                efiBieneMajaKrankenZusatzversicherung.AnzeigeText = "versichern";

                efiBieneMajaKrankenZusatzversicherung.AddToMitRefLebenProdukt(gruppe, ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            return gruppe;
        }

        /// <summary>
        /// Mirrors the health combination group, but is excluded by the tariff marker
        /// L_KeineUnfallKombi.
        /// </summary>
        public BT_ErfassungsfeldInfo GetGruppeBieneMajaUnfallSchutzKompakt(BT_Produkt _lebenProdukt)
        {
            if (IstTarifVorhanden(BT_Tarifezugriff.L_KeineUnfallKombi))
            {
                return null;
            }

            BT_ErfassungsfeldInfo gruppe = BT_LebenEfiFactory.GruppeBieneMajaUnfallSchutzKompakt;

            BT_ErfassungsfeldInfo<bool?> efiBieneMajaUnfallSchutzKompakt =
                GetBieneMajaUnfallSchutzKompaktEfi(_lebenProdukt, VoreinstellungenEfiListe);

            if (efiBieneMajaUnfallSchutzKompakt != null)
            {
                efiBieneMajaUnfallSchutzKompakt.UpdateNoetig = true;
                efiBieneMajaUnfallSchutzKompakt.AnzeigeText = "versichern";

                efiBieneMajaUnfallSchutzKompakt.AddToMitRefLebenProdukt(gruppe, ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            return gruppe;
        }

        /// <summary>
        /// Builds the specification-type combo box. Its choices come from
        /// VorgabeListeLebenBieneMaja, which depends on whether a premium deposit is allowed and
        /// whether the call comes from the serial offer.
        /// </summary>
        protected override void VorgabeEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe,
            ref BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            var vorgabeListe = BT_VorgabeArtInfo.VorgabeListeLebenBieneMaja(
                _lebenProdukt, BeitragsdepotErlaubt(_lebenProdukt), AufrufAusSerienangebot);

            if (vorgabeListe.Any())
            {
                BT_ErfassungsfeldInfo<string> vorgabeEfi = BT_ErfassungsfeldFabrik.InfoComboBoxUpdate(
                    "VorgabeArt", "Vorgabe", vorgabeListe.ToList());

                // In the serial offer with an ArbeitskraftAbsicherung main insurance, StandardWert
                // is set to the guaranteed monthly BU annuity key.
                if (AufrufAusSerienangebot)
                {
                    var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

                    if (hauptVersicherung is BT_ArbeitskraftAbsicherung)
                    {
                        vorgabeEfi.StandardWert = BT_VorgabeArtInfo.MonatlicheBURenteGarantiert.Schluessel;
                    }
                }

                // The key of the first list entry is passed to AddTo as well. This call binds
                // through setWertInVersicherungsschutzObj, not through the
                // setWertInVersicherungsschutz used elsewhere in this file.
                vorgabeEfi.AddTo(_gruppe, _lebenProdukt, getWertVersicherungsschutzObj, vorgabeListe.FirstOrDefault().Schluessel,
                    setWertInVersicherungsschutzObj);
            }
            else
            {
                // With no choices available, no field is shown, and FuelleBipro is called on the
                // product with an empty key.
                BT_VorgabeArtInfo.FuelleBipro("", _lebenProdukt);
            }
        }

        /// <summary>
        /// Adds the child's birth-date field, marked UpdateNoetig and given the Uid
        /// "geburtsdatumKind". The compact offer details are added only when _angebotReiter is
        /// true; null and false both skip them.
        /// </summary>
        private void KindErfassungsfelderHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt, Boolean? _angebotReiter)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            var kind = KindBieneMaja;

            var geburtsDatumEfi = GeburtsdatumEfiHinzufuegen(_gruppe, kind);
            if (geburtsDatumEfi != null)
            {
                geburtsDatumEfi.UpdateNoetig = true;
                geburtsDatumEfi.Uid = "geburtsdatumKind";
            }

            if (_angebotReiter == true)
            {
                GruppeDetailsAngebotKompakt0Hinzu(_gruppe, ref _lebenProdukt, kind);
            }
        }
    }
}
