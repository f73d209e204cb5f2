/*
 * Fills one BETRA host record from the application data held by this partial class: the antrag,
 * produkt, hauptversicherung, versicherteperson, versicherungsnehmer and gv members must already
 * be set before the single method here is called. The method reads those objects and writes
 * fixed-width text fields, mostly "J"/"N" flags, zero-filled numbers or runs of blanks. Many
 * fields first get a default and are then overwritten when a product, person or document condition
 * holds, so a later block can replace a value set earlier. The final survival-benefit block may
 * end the method early with return, and only that block follows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;

using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;

using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace BT_LebenToHost
{
    public partial class BT_Hostdatenfuellen
    {
        #region Methoden
        #region Fuellung Betra
        /// <summary>
        /// Writes every BETRA field into betraDaten and returns nothing. Money and rate values are
        /// multiplied by 100 before they are passed to setPrefix, and fields whose data is missing
        /// get zeros or blanks of fixed width. Some fields keep whatever betraDaten already held
        /// when no branch writes them.
        /// </summary>
        public void fuellenBetra_Daten(BT_BETRA_Daten betraDaten)
        {
            // Scale factor for amounts and percentages. For example, a dynamic Wert of 3 becomes
            // 300 before setPrefix is called.
            int hundert = 100;
            // Divisor for the gross-income average near the end; the net-income average divides by
            // a literal 3 instead.
            int anteil = 3;

            #region Verbraucherinformationen

            // The record number is always "01".
            betraDaten.Satznr = "01";
            // Both flags are bool?, so comparing with true treats null as not wanted. Both wanted
            // gives "3", mail only "2", phone only "1", neither "0".
            if (antrag.TelefonwerbungErwuenscht == true && antrag.MailwerbungErwuenscht == true)
            {
                betraDaten.Einverstaendniserklaerung = "3";
            }
            else if (antrag.MailwerbungErwuenscht == true)
            {
                betraDaten.Einverstaendniserklaerung = "2";
            }
            else if (antrag.TelefonwerbungErwuenscht == true)
            {
                betraDaten.Einverstaendniserklaerung = "1";
            }
            else
            {
                betraDaten.Einverstaendniserklaerung = "0";
            }

            // "J" only when a handover form is set and it is not Verzicht; a null form gives "N".
            betraDaten.Kundenerklaerung_Vollstaendig_Erfuellt =
                antrag.BedingungUebergabeform != null &&
                antrag.BedingungUebergabeform != BT_ST_BedingungUebergabeform.Verzicht
                    ? "J"
                    : "N";

            // "J" when any document request lists the VerzichtAufAbgabe page ID string among its
            // DokumentIDs.
            betraDaten.Verzichtserklaerung =
                antrag.Dokumentanforderung.Any(
                    doku =>
                    doku.DokumentID.FirstOrDefault(
                        did => did == SYRIVO.Net.BL.Basis.BT_Enumerationen.SeitenID.VerzichtAufAbgabe.ToString()) != null)
                    ? "J"
                    : "N";

            // Checks each document request against the first DokumentID of the
            // consumer-information checklist page definition.
            betraDaten.Checkliste =
                (antrag.Dokumentanforderung.Any(
                    doku =>
                    doku.DokumentID.FirstOrDefault(
                        did =>
                        did ==
                        SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.ChecklisteVerbraucherinformationen.DokumentID.
                            FirstOrDefault())
                    != null))
                    ? "J"
                    : "N";

            // Uses the same condition as the customer declaration above, so both flags always
            // agree.
            betraDaten.Vermittlererklaerung_Vollstaendig =
                antrag.BedingungUebergabeform != null &&
                antrag.BedingungUebergabeform != BT_ST_BedingungUebergabeform.Verzicht
                    ? "J"
                    : "N";

            // Handover forms without a case here, including Verzicht and null, leave
            // Verbraucherinformation unchanged.
            switch (antrag.BedingungUebergabeform)
            {
                case BT_ST_BedingungUebergabeform.Anderes_Dokument:

                    // "Anderes_Dokument" gives "S" only when the other handover form is filled in,
                    // otherwise a single blank.
                    if (antrag.SonstigeUebergabeform != null)
                    {
                        betraDaten.Verbraucherinformation = "S";
                    }
                    else
                        betraDaten.Verbraucherinformation = " ";

                    break;
                case BT_ST_BedingungUebergabeform.Papier:
                    betraDaten.Verbraucherinformation = "P";
                    break;
                case BT_ST_BedingungUebergabeform.CDingScannen:
                    betraDaten.Verbraucherinformation = "E";
                    break;
                case BT_ST_BedingungUebergabeform.EmailAnKunde:
                    betraDaten.Verbraucherinformation = "D";
                    break;
                case BT_ST_BedingungUebergabeform.VorliegendInElektronischerForm:
                    betraDaten.Verbraucherinformation = "C";
                    break;
            }

            betraDaten.Modell_Kennzeichen = "01";

            // An empty risk group or "D" is written as a single blank. A null value passes both
            // checks and is stored as it is.
            String risikogruppeVP = hauptversicherung.GetRisikogruppeVp();
            betraDaten.Praemienkl_LT_Tabelle_1VP = risikogruppeVP != string.Empty && risikogruppeVP != "D"
                                                       ? risikogruppeVP
                                                       : " ";
            // The second person's risk group is written only when the main insurance has a
            // co-insured person; otherwise the field keeps its previous value.
            if (hauptversicherung.MitversichertePerson != null)
            {

                String risikogruppeMVP = hauptversicherung.GetRisikogruppeMvp();
                betraDaten.Praemienkl_LT_Tabelle_2VP = risikogruppeMVP != string.Empty && risikogruppeMVP != "D"
                                                           ? risikogruppeMVP
                                                           : " ";
            }
            // The as cast gives null when the partner is not a BT_Person, and the whole
            // second-person block below is then skipped.
            BT_Person mvp = antrag.GetPartner(hauptversicherung.MitversichertePerson) as BT_Person;

            // This query is lazy, so it is only evaluated in the per-person loops further down.
            IEnumerable<BT_ArbeitskraftAbsicherung> arbeitskraftAbsicherungen =
                produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>();

            //1 VP
            betraDaten.DU_Klausel_1VP = "N";
            // Defaults for the first insured person; the blocks below overwrite some of them.
            betraDaten.Rentensteig_Fakt_ZV_1VP = "00000";
            betraDaten.Taetigkeit_1VP = "000";
            betraDaten.Stellung_1VP = "000";
            betraDaten.Ausbildung_1VP = "000";
            betraDaten.BG_PL_Zusatz_BT_1VP = "000";

            if (versicherteperson != null)
            {
                if (versicherteperson.Berufstaetigkeit != null)
                {
                    // Takes the first non-empty Berufsgruppe from all elementary products of the
                    // product, not only those of this person; the result is null if there is none.
                    betraDaten.Berufsgruppe_1VP = produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().Select(el => el.GetBerufsgruppe()).FirstOrDefault(bg => !string.IsNullOrEmpty(bg));
                    betraDaten.Selbstaendig_1VP = versicherteperson.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Selbststaendiger_04 ? "J" : "N";
                    // A missing value gives three blanks here; the blank check after this block
                    // then turns them into "000".
                    betraDaten.Koerperlich_Taetigkeit_1VP = versicherteperson.Berufstaetigkeit.KoerperlichTaetig == null
                                                                ? "   "
                                                                : setPrefix(
                                                                    versicherteperson.Berufstaetigkeit.
                                                                        KoerperlichTaetig.ToString(), 3, "0");
                    betraDaten.Kaufmann_Taetigkeit_1VP = versicherteperson.Berufstaetigkeit.NichtKoerperlichTaetig == null
                                                             ? "   "
                                                             : setPrefix(
                                                                 versicherteperson.Berufstaetigkeit.NichtKoerperlichTaetig.
                                                                     ToString(), 3, "0");
                    // A null employee count gives three blanks, even though the field is five
                    // wide; the later whitespace check replaces it with "00000".
                    betraDaten.Anzahl_Mitarbeiter_1VP = versicherteperson.Berufstaetigkeit.Mitarbeiteranzahl == null
                                                            ? "   "
                                                            : setPrefix(
                                                                versicherteperson.Berufstaetigkeit.Mitarbeiteranzahl.
                                                                    ToString(), 5, "0");
                    betraDaten.Beamter_1VP = versicherteperson.Berufstaetigkeit.StellungImBeruf ==
                                             BT_EnumStellungImBerufBasis.Beamter_03
                                                 ? "J"
                                                 : "N";
                }
                // The tax ID is copied only when it is exactly 11 characters long; otherwise 11
                // blanks are stored.
                betraDaten.Steueridentifikationsnummer = !string.IsNullOrEmpty(versicherteperson.Steueridentifikationsnummer) && versicherteperson.Steueridentifikationsnummer.Length == 11 ? versicherteperson.Steueridentifikationsnummer : "           ";
                bool? rauch = IstKeinerRaucherNikotinKonsumer(versicherteperson);
                // Maps the nullable non-smoker result: true (non-smoker) gives "N", false gives
                // "J", null gives a blank.
                betraDaten.Raucher_Kennzeichen_1VP = rauch == true ? "N" : rauch == false ? "J" : " ";

                // Only supplementary insurances that pass IstBuzRenteRd are checked. When more
                // than one has a progressive dynamic, the last one processed sets the field.
                foreach (BT_Elementarprodukt el in produkt.GetZusatzVersicherungen(versicherteperson))
                {
                    if (el.IstBuzRenteRd())
                    {
                        //Dynamik
                        BT_Dynamik dynamik =
                            el.Dynamik.FirstOrDefault(
                                d =>
                                d.ArtID ==
                                BT_EnumDynamikBasis.ProgressiveDynamik_01);

                        // Falls back to the guaranteed increases. Only the first benefit entry
                        // that has any increase is searched, so a progressive entry on a later
                        // benefit is not found.
                        if (dynamik == null)
                        {
                            BT_VersicherungssummeOderLeistung leistung =
                                el.VersicherungssummeOderLeistung.FirstOrDefault(
                                    v => v.GarantierteErhoehung.Count > 0);

                            if (leistung != null)
                            {
                                dynamik =
                                    leistung.GarantierteErhoehung.FirstOrDefault(
                                        d =>
                                        d.ArtID ==
                                        BT_EnumDynamikBasis.ProgressiveDynamik_01);
                            }
                        }

                        if (dynamik != null)
                        {
                            // Wert is nullable, so a null Wert gives a null product, which is
                            // passed on to setPrefix as it is.
                            decimal? wert = dynamik.Wert*hundert;
                            betraDaten.Rentensteig_Fakt_ZV_1VP = setPrefix(wert, 5, "0");
                        }
                    }
                }

                List<BT_ArbeitskraftAbsicherung> aaListe = produkt.GetArbeitskraftAbsicherungen(versicherteperson);
                if (aaListe != null)
                {
                    // Any absicherung with a BU or soldier clause switches the flag to "J"; a null
                    // list keeps "N".
                    if (aaListe.Any(x => x.HatDUoderSoldatenklausel())) betraDaten.DU_Klausel_1VP = "J";
                }
                foreach (BT_ArbeitskraftAbsicherung aa in arbeitskraftAbsicherungen.Where(aa => aa.VersichertePerson.PartnerID.Equals(versicherteperson.PartnerID)))
                {
                    betraDaten.BG_PL_Zusatz_BT_1VP = "000";
                }

                // Computes the same smoker check a second time for the nicotine field, so that
                // field uses the same mapping as Raucher_Kennzeichen_1VP.
                rauch = IstKeinerRaucherNikotinKonsumer(versicherteperson);
                betraDaten.Nikotinkonsum_1VP = rauch == true ? "N" : rauch == false ? "J" : " ";
            }

            // Null, empty or blank values are zero-filled here. This covers both a missing
            // Berufstaetigkeit and a missing versicherteperson.
            betraDaten.Koerperlich_Taetigkeit_1VP = !string.IsNullOrWhiteSpace(betraDaten.Koerperlich_Taetigkeit_1VP) ? betraDaten.Koerperlich_Taetigkeit_1VP : "000";
            betraDaten.Kaufmann_Taetigkeit_1VP = !string.IsNullOrWhiteSpace(betraDaten.Kaufmann_Taetigkeit_1VP) ? betraDaten.Kaufmann_Taetigkeit_1VP : "000";
            betraDaten.Anzahl_Mitarbeiter_1VP = !string.IsNullOrWhiteSpace(betraDaten.Anzahl_Mitarbeiter_1VP) ? betraDaten.Anzahl_Mitarbeiter_1VP : "00000";

            //ggf 2 VP
            betraDaten.DU_Klausel_2VP = "N";
            // Defaults for the second insured person, set even when there is none.
            betraDaten.Rentensteig_Fakt_ZV_2VP = "00000";
            betraDaten.Taetigkeit_2VP = "000";
            betraDaten.Stellung_2VP = "000";
            betraDaten.Ausbildung_2VP = "000";
            betraDaten.BG_PL_Zusatz_BT_2VP = "000";

            if (mvp != null)
            {
                if (mvp.Berufstaetigkeit != null)
                {
                    betraDaten.Selbstaendig_2VP = mvp.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Selbststaendiger_04 ? "J" : "N";
                    // The raw ToString value is stored here without setPrefix, so its width
                    // depends on the number.
                    betraDaten.Koerperlich_Taetigkeit_2VP = mvp.Berufstaetigkeit.KoerperlichTaetig == null
                                                                ? "   "
                                                                : mvp.Berufstaetigkeit.KoerperlichTaetig.ToString();
                    betraDaten.Kaufmann_Taetigkeit_2VP = mvp.Berufstaetigkeit.NichtKoerperlichTaetig == null
                                                             ? "   "
                                                             : mvp.Berufstaetigkeit.NichtKoerperlichTaetig.ToString();
                    betraDaten.Anzahl_Mitarbeiter_2VP = mvp.Berufstaetigkeit.Mitarbeiteranzahl == null
                                                            ? "   "
                                                            : setPrefix(mvp.Berufstaetigkeit.Mitarbeiteranzahl.ToString(), 5, "0");
                    betraDaten.Beamter_2VP = mvp.Berufstaetigkeit.StellungImBeruf ==
                                             BT_EnumStellungImBerufBasis.Beamter_03
                                                 ? "J"
                                                 : "N";
                }
                // IstNichtraucher is called up to twice and uses the same J/N/blank mapping as the
                // first person.
                betraDaten.Raucher_Kennzeichen_2VP = mvp.IstNichtraucher() == true ? "N" : mvp.IstNichtraucher() == false ? "J" : " ";

                // Works the same way as the first person's dynamic search, but writes to the 2VP
                // field.
                foreach (BT_Elementarprodukt el in produkt.GetZusatzVersicherungen(mvp))
                {
                    if (el.IstBuzRenteRd())
                    {
                        //Dynamik
                        BT_Dynamik dynamik =
                            el.Dynamik.FirstOrDefault(
                                d =>
                                d.ArtID ==
                                BT_EnumDynamikBasis.ProgressiveDynamik_01);

                        if (dynamik == null)
                        {
                            BT_VersicherungssummeOderLeistung leistung =
                                el.VersicherungssummeOderLeistung.FirstOrDefault(
                                    v => v.GarantierteErhoehung.Count > 0);

                            if (leistung != null)
                            {
                                dynamik =
                                    leistung.GarantierteErhoehung.FirstOrDefault(
                                        d =>
                                        d.ArtID ==
                                        BT_EnumDynamikBasis.ProgressiveDynamik_01);
                            }
                        }

                        if (dynamik != null)
                        {
                            decimal? wert = dynamik.Wert*hundert;
                            betraDaten.Rentensteig_Fakt_ZV_2VP = setPrefix(wert, 5, "0");
                        }
                    }
                }

                List<BT_ArbeitskraftAbsicherung> aaListe = produkt.GetArbeitskraftAbsicherungen(mvp);
                if (aaListe != null)
                {
                    if (aaListe.Any(x => x.HatDUoderSoldatenklausel())) betraDaten.DU_Klausel_2VP = "J";
                }

                foreach (BT_ArbeitskraftAbsicherung aa in arbeitskraftAbsicherungen.Where(aa => aa.VersichertePerson.PartnerID.Equals(mvp.PartnerID)))
                {
                    betraDaten.BG_PL_Zusatz_BT_2VP = "000";
                }
            }

            // Same blank-to-zero normalisation as for the first person, applied whether or not a
            // second person exists.
            betraDaten.Koerperlich_Taetigkeit_2VP = !string.IsNullOrWhiteSpace(betraDaten.Koerperlich_Taetigkeit_2VP) ? betraDaten.Koerperlich_Taetigkeit_2VP : "000";
            betraDaten.Kaufmann_Taetigkeit_2VP = !string.IsNullOrWhiteSpace(betraDaten.Kaufmann_Taetigkeit_2VP) ? betraDaten.Kaufmann_Taetigkeit_2VP : "000";
            betraDaten.Anzahl_Mitarbeiter_2VP = !string.IsNullOrWhiteSpace(betraDaten.Anzahl_Mitarbeiter_2VP) ? betraDaten.Anzahl_Mitarbeiter_2VP : "00000";
            // Copies the smoker flag instead of computing the check again.
            betraDaten.Nikotinkonsum_2VP = betraDaten.Raucher_Kennzeichen_2VP;

            // Place of birth is written only for a natural person. It is first passed through
            // ErsetztSonderzeichen with sonderzeichenallgemein and then through LoeschtZiffern.
            if (versicherungsnehmer is BT_Person)
            {
                betraDaten.Geburtsort =
                    LoeschtZiffern(
                        ErsetztSonderzeichen((versicherungsnehmer as BT_Person).Geburtsort, sonderzeichenallgemein));
            }
            betraDaten.Emailadresse = versicherungsnehmer.EMail();
            if (!string.IsNullOrEmpty(betraDaten.Emailadresse))
            {
                // Removes every space from the e-mail address; null or empty addresses are left as
                // they are.
                betraDaten.Emailadresse = betraDaten.Emailadresse.Replace(" ", "");
            }

            List<String> mobiletelefonnummer = versicherungsnehmer.GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.M);
            // The first mobile number is used only if the policyholder also has a non-empty
            // Telefon() value.
            if (mobiletelefonnummer.Any() && !string.IsNullOrEmpty(versicherungsnehmer.Telefon()))
            {
                betraDaten.Mobile_Telefon_Nr = TelefonnummerReinigung(mobiletelefonnummer[0]);
            }

            //Fondsanlage
            BT_FondsPortfolio fondsPortfolio = hauptversicherung.GetInvestmentanlagePortfolio();

            #region Zuwendung
            if (fondsPortfolio != null)
            {
                {
                    // At most 10 fund slots are filled. For example, 12 funds fill slots 0 to 9,
                    // and 4 funds fill slots 0 to 3 and leave the rest untouched. betraDaten.Fonds
                    // must hold at least that many entries.
                    int max = fondsPortfolio.FondsAnteil.Count > 10 ? 10 : fondsPortfolio.FondsAnteil.Count;

                    for (int i = 0; i < max; i++)
                    {
                        BT_FondsAnteil fond = fondsPortfolio.FondsAnteil[i];
                        BT_BETRA_Daten.BT_Fond fonds = betraDaten.Fonds[i];
                        // A missing fund number or percentage becomes "000".
                        fonds.Nummer_des_Fond = fond.Fondsnummer == null
                                                    ? "000"
                                                    : setPrefix(fond.Fondsnummer.ToString(), 3, "0");
                        fonds.Prozentanteil_des_Fond = fond.Prozentsatz == null
                                                           ? "000"
                                                           : setPrefix(fond.Prozentsatz.ToString(), 3, "0");
                    }
                }
            }

            /*Garantiefonds*/

            //        Investmentanlage ? 
            BT_FondsPortfolio garantiePortfolio = hauptversicherung.FondsPortfolio.Find(pf => pf.FondsAnteil.Any(fa => fa.Garantiefonds == true));
            // Stays 0 when no guarantee fund exists or its number is null, and then the field is
            // not written.
            int garantiewert = 0;
            if (garantiePortfolio != null)
            {
                garantiewert = garantiePortfolio.FondsAnteil.Find(fa => fa.Garantiefonds == true).Fondsnummer ?? 0;
            }
            // Written only for double-invest or invest-guarantee products that have a positive
            // guarantee fund number.
            if (hauptversicherung.IstDoppelInvestOderInvestGarant() && garantiewert>0)
            {
                betraDaten.Garantiefonds = setPrefix(garantiewert, 6, "0");
            }

            #endregion

            #region Dokumentenanforderung

            // The first document request whose ArtID list contains Datenschutzeinverstaendnis
            // supplies the Postnummer.
            BT_Dokumentanforderung beratungsBogen =
                antrag.Dokumentanforderung.Where(
                    d => d.ArtID.Contains(BT_ST_DokumentartID.Datenschutzeinverstaendnis)).FirstOrDefault();
            if (beratungsBogen != null)
            {
                betraDaten.Pednummer_Beratungsbogen = beratungsBogen.Postnummer;
            }

            // Matches the exact entry "Dauerzulagenantrag" in the DokumentID list.
            BT_Dokumentanforderung zulagenBogen =
                antrag.Dokumentanforderung.Where(
                    d => d.DokumentID.Contains("Dauerzulagenantrag")).FirstOrDefault();
            if (zulagenBogen != null)
            {
                betraDaten.Pednummer_Zulagenantrag = zulagenBogen.Postnummer;

            }

            #endregion

            // Only the Investmentanlage_12 surplus use gives a variant. "002" requires both a
            // double-invest annuity and an immediately starting annuity; otherwise "999". Any
            // other surplus use gives three blanks.
            if (hauptversicherung.UeberschussverwendungNachLeistung ==
                BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
            {
                betraDaten.Doppelinvestvariante = hauptversicherung.IstDoppelInvestRente() &&
                                                  hauptversicherung.IstSofortbeginnendeRente()
                                                      ? "002"
                                                      : "999";
            }
            else
            {
                betraDaten.Doppelinvestvariante = "   ";
            }

            betraDaten.Kostenstufe_GV = "000";
            // The cost level is written with leading zeros: 7 becomes "007", 42 becomes "042" and
            // 150 stays "150". It stays "000" when no level is set or IstNES is true.
            if (hauptversicherung.Tarifstufe != null && !hauptversicherung.IstNES())
            {
                if (hauptversicherung.Tarifstufe < 10)
                    betraDaten.Kostenstufe_GV = "00" + hauptversicherung.Tarifstufe;
                else if (hauptversicherung.Tarifstufe < 100)
                    betraDaten.Kostenstufe_GV = "0" + hauptversicherung.Tarifstufe;
                else
                    betraDaten.Kostenstufe_GV = hauptversicherung.Tarifstufe.ToString();
            }

            betraDaten.Zuzahlungsbetrag = "000000000";
            // Only the first top-up payment is used. For example, an amount of 250 becomes 25000
            // before it is padded to 9 characters, and the termination flag is set to "J" only in
            // this case.
            if (produkt.GetZuzahlungen().Count() > 0)
            {
                BT_Beitrag zuzahlung = produkt.GetZuzahlungen().FirstOrDefault();
                if (zuzahlung != null)
                {
                    decimal? wert = zuzahlung.Betrag*hundert;
                    betraDaten.Zuzahlungsbetrag = setPrefix(
                        wert, 9, "0");
                    betraDaten.Zuzahlung_Abbruchen = "J";
                }
            }
            // The top-up cost level is always "000".
            betraDaten.Zuzahlung_Kostenstufe = "000";

            betraDaten.Rentensteig_Fakt_GV = "00000";

            // The main-insurance annuity increase is written only for D tariffs, using the first
            // guaranteed increase on the guaranteed annuity.
            if (produkt.IstDTarif())
            {
                var gr = hauptversicherung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                if (gr != null && gr.GarantierteErhoehung.Any())
                {
                    var grdynamik = gr.GarantierteErhoehung.FirstOrDefault();
                    if (grdynamik != null)
                    {
                       if (grdynamik.Wert != null)
                        {
                            decimal? wert = grdynamik.Wert * hundert;
                            betraDaten.Rentensteig_Fakt_GV = setPrefix(wert, 5, "0");
                        }
                    }
                }
            }

            // Defaults for the care fields; the NP and BU blocks below may overwrite them.
            betraDaten.Endbeitrag_nach_Beitragsprung = "000000000";
            betraDaten.Karenzzeit_Pflegetarife = "000";
            betraDaten.Leistungshoehe_Pflegestufe1 = "00000";
            betraDaten.Leistungshoehe_Pflegestufe2 = "00000";

            if (hauptversicherung.IstNP())
            {
                // getTarif's result is converted with Convert.ToInt32, which throws
                // FormatException on non-numeric text. Only the last two digits count: for example
                // 1211 % 100 is 11, which matches.
                int key = Convert.ToInt32(getTarif(hauptversicherung.Bezeichnung, 2));
                if (key%100 == 11 || key%100 == 12)
                {
                    BT_Beitrag beitrag =
                        hauptversicherung.Beitrag.FirstOrDefault(
                            b => b.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Folgebeitrag);

                    if (beitrag != null)
                    {
                        // The year of the first follow-up premium gives the jump date. A null
                        // amount gives 7 blanks, while a present amount is multiplied by 100 and
                        // padded to 9.
                        betraDaten.Termin_Beitragssprung = beitrag.Beginn_DateTime == null
                                                               ? "    "
                                                               : beitrag.Beginn_DateTime.Value.ToString("yyyy");
                        betraDaten.Endbeitrag_nach_Beitragsprung = beitrag.Betrag == null
                                                                       ? "       "
                                                                       : setPrefix(beitrag.Betrag.Value*100, 9, "0");
                    }
                }

                // GetPflegeAbsicherungHV is called up to three times. The waiting period is
                // written in months, padded to 3.
                if (produkt.GetPflegeAbsicherungHV() != null && produkt.GetPflegeAbsicherungHV().Karrenzzeit != null)
                {
                    betraDaten.Karenzzeit_Pflegetarife = setPrefix(produkt.GetPflegeAbsicherungHV().Karrenzzeit.GetDauerInMonaten(), 3, "0");
                }

                // Only a level-1 care annuity given in currency counts. For example, 500 becomes
                // 50000 before padding to 5, and a null Wert leaves the default.
                BT_VersicherungssummeOderLeistung v1 =
                    hauptversicherung.GetVersicherungssummeOderLeistungListe(
                        BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1).FirstOrDefault(
                            leistung =>
                            {
                                if (leistung != null)
                                    if (leistung.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20) return true;
                                return false;
                            });
                if (v1 != null)
                {
                    if (v1.Wert != null) betraDaten.Leistungshoehe_Pflegestufe1 = setPrefix((v1.Wert*100),5, "0");
                }

                // Same selection as level 1, applied to the level-2 care annuity.
                BT_VersicherungssummeOderLeistung v2 =
                    hauptversicherung.GetVersicherungssummeOderLeistungListe(
                        BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2).FirstOrDefault(
                            leistung =>
                            {
                                if (leistung != null)
                                    if (leistung.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20) return true;
                                return false;
                            });
                if (v2 != null)
                {
                    if (v2.Wert != null) betraDaten.Leistungshoehe_Pflegestufe2 = setPrefix((v2.Wert*100),5, "0");
                }
            }

            // For disability products this runs after the NP block, so it overwrites
            // Karenzzeit_Pflegetarife. A missing waiting period gives 0.
            if (produkt.IstBerufsunfaehigkeit())
            {
                var leben = hauptversicherung as BT_ArbeitskraftAbsicherung;
                if (leben != null)
                {
                    betraDaten.Karenzzeit_Pflegetarife =
                        setPrefix((leben.Karenzzeit != null ? leben.Karenzzeit.GetDauerInMonaten() : 0), 3, "0");
                }
            }

            bool rebalancing = hauptversicherung.IstRebalancing();
            // "1" when IstRebalancing is true, otherwise "0".
            betraDaten.Kennzeichen_OB_Rebalance = rebalancing ? "1" : "0";



            // Riester or Basis contracts get "J". The consent date is the application date as
            // ddMMyyyy, and it is not written when that date is null.
            if (antrag.HatRiesterOderBasis())
            {
                betraDaten.Einwilligungskennzeichen = "J";

                if (antrag.Antragsdatum_DateTime != null)
                {
                    betraDaten.Einwilligungsdatum = antrag.Antragsdatum_DateTime.Value.ToString("ddMMyyyy");
                }
            }

            // The contact consent date also needs a non-null application date and at least one
            // advertising channel. With no consent, only the flag "N" is written.
            if (antrag.EinwilligungInformationsanfrage == true)
            {
                betraDaten.Einwilligungerklaerung_dem_Antragsteller = "J";
                if (antrag.Antragsdatum_DateTime != null)
                {
                    if (antrag.TelefonwerbungErwuenscht == true || antrag.MailwerbungErwuenscht == true)
                    {
                        betraDaten.Einwilligungsdatum_Kontakt = antrag.Antragsdatum_DateTime.Value.ToString("ddMMyyyy");
                    }
                }

            }
            else
            {
                betraDaten.Einwilligungerklaerung_dem_Antragsteller = "N";
            }

            // Value protection is written only for double-invest annuities or invest-guarantee
            // products; null gives "000".
            if(hauptversicherung.IstDoppelInvestRente()||hauptversicherung.IstInvestGarant())
            {
            decimal? wertsicherung= hauptversicherung.GetWertsicherung();
            betraDaten.Wertsicherung_bei_D_Invest = wertsicherung == null?"000":setPrefix(wertsicherung.ToString(), 3, "0");
            }
            // The waiting-period flag needs an AvmG zulage annuity with a BUZ annuity. "J" means a
            // waiting period exists with a non-zero number of years.
            var buzrenter = produkt.GetBuzRenteRR(versicherteperson);
            if (hauptversicherung.IstAvmG() && hauptversicherung.IstZulagenRente() && buzrenter != null)
            {
                betraDaten.Wartezeit_bei_Reister = buzrenter.Wartezeit != null && buzrenter.Wartezeit.LaufzeitJahre != 0 ? "J" : "N";
            }

            // alle RIESTER
            var hauptversicherung2 = hauptversicherung as BT_Rente;
            // Both checks can hold. When they do, the MaximaleRente default "2" overwrites "1"
            // because it is checked second.
            if (hauptversicherung2 != null && hauptversicherung2.IstZulagenRente())
            {
                if (hauptversicherung2.Produktattribut.Any(
                    pa => pa == BT_ST_Produktattribut.M_Riester))
                {
                    betraDaten.BUZ_Typ_bei_Riester = "1";
                }

                if (produkt.VorgabeBerechnung.Any(
                    vb =>
                    vb.ArtID ==
                    SYRIVO.Net.DM.Zendelio.Leben.BT_EnumVorgabeBerechnungErweitert.MaximaleRente))
                {
                    betraDaten.BUZ_Typ_bei_Riester = "2";
                }
            }

            betraDaten.Aktionskennzeichen = antrag.Aktionskennzeichen;
        
            // Only the first agent counts. Auswerter is padded to 4 and is written only when its
            // extension, branch data and value are all present.
            var vermittler = gv.Vermittler.FirstOrDefault();
            if (vermittler != null)
            {
                var erweiterung = vermittler.Erweiterung as SYRIVO.Net.DM.Zendelio.Allgemein.BT_VermittlerErweiterung;
                if (erweiterung != null)
                {
                    var niederlassungsDaten = erweiterung.Niederlassungsdaten;
                    if (niederlassungsDaten != null)
                    {
                        if(!string.IsNullOrEmpty(niederlassungsDaten.Auswerter))
                            betraDaten.Auswerter = setPrefix(niederlassungsDaten.Auswerter, 4, "0");
                    }
                }
            }

            // This field is always seven blanks.
            betraDaten.Persnr_zur_Sabermittlung = "       ";

            //Druckstücknummer (Anfragenscan)
            BT_Leben lebenLogik = new BT_Leben(this.antrag);

            string DruckstueckAntragScan = lebenLogik.GetDruckstuecknummerAntragAusDokAnfFuerHostbestueckung;
            if (!string.IsNullOrEmpty(DruckstueckAntragScan))
            {
                // A suffix is added only when the number has at least 12 characters and characters
                // 6 to 11 parse as a decimal below 201507. Any other number is stored unchanged.
                if (DruckstueckAntragScan.Count() >= 12)
                {
                    decimal testWert;
                    if (decimal.TryParse(DruckstueckAntragScan.Substring(6, 6), out testWert) && testWert < 201507)
                    {
                        // For an electronic signature, the last 'X' is replaced by 'E' if it lies
                        // after index 11. Then "I" is appended for Initiativ and "U" for every
                        // other kind. A non-electronic signature appends "S".
                        if (antrag.IstUnterschriftsverfahrenElektronischeUnterzeichnung())
                        {
                            if (DruckstueckAntragScan.Contains('X') && DruckstueckAntragScan.LastIndexOf('X') > 11)
                            {
                                int xIndex = DruckstueckAntragScan.LastIndexOf('X');
                                DruckstueckAntragScan = DruckstueckAntragScan.Remove(xIndex, 1);
                                DruckstueckAntragScan = DruckstueckAntragScan.Insert(xIndex, "E");
                                
                            }

                            if (antrag.ElektronischeUnterschriftArt == SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ElektronischeUnterschriftArt.Initiativ)
                                DruckstueckAntragScan += "I";
                            else
                                DruckstueckAntragScan += "U";
                        }
                        else
                            DruckstueckAntragScan += "S";
                    }
                }
                betraDaten.Druckstuecknummer = DruckstueckAntragScan;
            }
            else
            {
                // Without a print number from the documents, the value comes from the first
                // technical-data entry under the key DruckstuecknummerScanAntrag, even if that
                // value is null.
                var zusagdatenliste = antrag.ZusaetzlicheGeschaeftsvorgangDaten;
                if (zusagdatenliste != null)
                {
                    var techdaten = zusagdatenliste.OfType<SYRIVO.Net.DM.Zendelio.Allgemein.BT_TechnischeDaten>().FirstOrDefault();
                    if (techdaten != null)
                    {
                        String druecksum = techdaten.GetWertZuSchluessel("DruckstuecknummerScanAntrag");
                        betraDaten.Druckstuecknummer = druecksum;
                    }
                }
            }
            
            // "000" unless the payment is by direct debit. With a payer and a standard bank
            // account, the result is "003" when its extension has SEPAMandat true, otherwise
            // "002".
            betraDaten.SEPA_Kennzeichen = "000";
            if (antrag.Zahlungsart == BT_ST_Zahlungsart.Bankeinzug)
            {
                BT_Partner beitragszahler = antrag.GetBeitragszahler();
                if (beitragszahler != null)
                {
                    BT_Bankverbindung bv = beitragszahler.GetBankverbindung(BT_ST_TypDerBankverbindung.Standard);
                    if (bv != null)
                    {
                        betraDaten.SEPA_Kennzeichen = (bv.Erweiterung is  SYRIVO.Net.DM.Zendelio.Partner.BT_BankverbindungErweiterung && (bv.Erweiterung as  SYRIVO.Net.DM.Zendelio.Partner.BT_BankverbindungErweiterung).SEPAMandat == true) ? "003" : "002";
                    }
                }

            }
            #region 2209 Aenderungen

            // Set only for bAV products with a defined-benefit commitment; otherwise the field is
            // not written.
            if(produkt.IstBav())
                if (produkt.BAV.WeitereZusageform == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_WeitereZusageform.Leistungsorientierte_Zusage)
                    betraDaten.Bisex_Gr_Leistungs = "J";
            
            // From here on, versicherteperson is dereferenced directly. It must not be null here,
            // otherwise a NullReferenceException is thrown. Managing director, owner or board
            // member positions give "J".
            if(versicherteperson.Berufstaetigkeit != null)
                if (versicherteperson.Berufstaetigkeit.StellungImBetrieb == SYRIVO.Net.DM.Zendelio.Partner.BT_ST_StellungImBetrieb.Geschaeftsfuehrer ||
                    versicherteperson.Berufstaetigkeit.StellungImBetrieb == SYRIVO.Net.DM.Zendelio.Partner.BT_ST_StellungImBetrieb.Inhaber ||
                    versicherteperson.Berufstaetigkeit.StellungImBetrieb == SYRIVO.Net.DM.Zendelio.Partner.BT_ST_StellungImBetrieb.Vorstand)
                        
                        betraDaten.Bisex_Grund_Organ = "J";

            // Vorteilsrente starts with a blank care-benefit flag. It becomes "J" or "N" only when
            // the matching yes/no question in the first risk check has a decision.
            if (hauptversicherung.IstVorteilsRente())
            {
                betraDaten.Pflegeleistung = " ";
                var risikopruefung = versicherteperson.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
                if (risikopruefung != null)
                {
                    var teilfrage = SYRIVO.Net.BL.Antrag.BT_BLAntrag.SucheEinfacheFrageMitContains(risikopruefung.Fragenkomplex, "27", "208", true) as BT_FrageJaNein;
                    if (teilfrage != null && teilfrage.AntwortJaNein != null)
                    {
                        if(teilfrage.AntwortJaNein.Entscheidung != null)
                            betraDaten.Pflegeleistung = teilfrage.AntwortJaNein.Entscheidung == true ? "J" : "N";
                    }
                }
            }
            #endregion

            #region 2909 Aenderungen

            // Widerspruch gives "0", MehrfachOption "1" and KeineAenderung "2"; any other value
            // leaves Schweigepflicht_2_1 unchanged.
            var widerspruch = antrag.EinwilligungDatenschutz;
            if (widerspruch == SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Widerspruchsmoeglichkeit.Widerspruch)
            {
                betraDaten.Schweigepflicht_2_1 = "0";

            }
            else
            {
                if (widerspruch == SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Widerspruchsmoeglichkeit.MehrfachOption)
                    betraDaten.Schweigepflicht_2_1 = "1";
                else if (widerspruch == SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Widerspruchsmoeglichkeit.KeineAenderung)
                    betraDaten.Schweigepflicht_2_1 = "2";
            }
            
            // For the death-case declaration only "0" and "1" are possible; other values leave the
            // field unchanged.
            widerspruch = antrag.ErklaerungTodesfall;
            if(widerspruch == SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Widerspruchsmoeglichkeit.Widerspruch)
                betraDaten.Schweigepflicht_2_2 = "0";

            if (widerspruch == SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Widerspruchsmoeglichkeit.MehrfachOption)
                betraDaten.Schweigepflicht_2_2 = "1";

            // The date is ddMMyyyy, or eight blanks without an application date.
            betraDaten.Schweigdatum = antrag.Antragsdatum_DateTime == null ? "        " : antrag.Antragsdatum_DateTime.Value.ToString("ddMMyyyy");

            var hauptversicherungarbeitskraftAbsicherung = hauptversicherung as BT_ArbeitskraftAbsicherung;

            // If the main insurance is itself an absicherung, its Kombi_KV is used. Otherwise the
            // last non-empty Kombi_KV among the application's absicherung products wins.
            if (hauptversicherungarbeitskraftAbsicherung != null)
            {
                if(!string.IsNullOrEmpty(hauptversicherungarbeitskraftAbsicherung.Kombi_KV))
                    betraDaten.Kombiprodukt_Kranken = hauptversicherungarbeitskraftAbsicherung.Kombi_KV;

            }
            else
            {
                foreach (BT_Elementarprodukt _ep in antrag.GetLebenElementarProdukte().Where(_ep => _ep is BT_ArbeitskraftAbsicherung))
                {
                    if(!string.IsNullOrEmpty((_ep as BT_ArbeitskraftAbsicherung).Kombi_KV))
                        betraDaten.Kombiprodukt_Kranken = (_ep as BT_ArbeitskraftAbsicherung).Kombi_KV;
                }
            }
            
            #endregion

            #region Einkommensänderungen 3009

            decimal? nettomonatslaufend = GetNettoEinkommenLaufendesJahr();
            decimal? nettomonatsvorjahr = GetNettoEinkommenVorjahr();
            decimal? nettomonatsvorvor = GetNettoEinkommenVorvorjahr();

            // Net income takes priority whenever any of the three years is non-zero. Missing years
            // count as 0, but the divisor stays 3: for example, 1500, 1800 and null give 1100.
            if (nettomonatslaufend != null && nettomonatslaufend != 0 || nettomonatsvorjahr != null && nettomonatsvorjahr != 0 || nettomonatsvorvor != null && nettomonatsvorvor != 0)
            {
                betraDaten.Einkommen = setPrefix(((nettomonatslaufend ?? 0) + (nettomonatsvorjahr ?? 0) + (nettomonatsvorvor ?? 0)) / 3, 7, "0");
                betraDaten.Netto_Einkommen = "J";
                betraDaten.Brutto_Einkommen = "N";
            }
            else
            {
                // Gross income is used only when no net income is present, with the same average
                // over three years. With neither, the income fields are not written.
                decimal? bruttomonatslaufend = GetBruttoEinkommenLaufendesJahr();
                decimal? bruttomonatsvorjahr = GetBruttoEinkommenVorjahr();
                decimal? bruttomonatsvorvor = GetBruttoEinkommenVorvorjahr();

                if (bruttomonatslaufend != null && bruttomonatslaufend != 0 || bruttomonatsvorjahr != null && bruttomonatsvorjahr != 0 || bruttomonatsvorvor != null && bruttomonatsvorvor != 0)
                {
                    betraDaten.Einkommen = setPrefix((((bruttomonatslaufend ?? 0) + (bruttomonatsvorjahr ?? 0) + (bruttomonatsvorvor ?? 0)) / anteil), 7, "0");
                    betraDaten.Netto_Einkommen = "N";
                    betraDaten.Brutto_Einkommen = "J";
                }
            }

            #endregion

            #region DirektVersicherung 3709

            // Written only for direct insurance or pension funds with mixed financing or salary
            // conversion and both dates present. Equal calendar dates give "1", different dates
            // give "2".
            if(produkt.IstDirektversicherung() || produkt.IstPensionskasse())
                if (produkt.IstMischfinanzierteBav() || produkt.IstEntgeltumwandlungBav())
                    if (produkt.Beginn_DateTime != null)
                        if (produkt.BAV.Zusagedatum_DateTime != null)
                            betraDaten.BeitragszahlweiseDesAG = produkt.Beginn_DateTime.Value.Date == produkt.BAV.Zusagedatum_DateTime.Value.Date ? "1" : "2";

            // Both index fields are written through the BETRA_Daten member, not the betraDaten
            // parameter, and match it only when the caller passes that same object.
            BT_IndexInfo fuellen_index = BT_IndexInfo.Create(hauptversicherung);
            if (fuellen_index != null)
            {
                BETRA_Daten.Index_Schluessel_Dax = setPrefix(fuellen_index.Schluessel, 3, "0");
            }
            else
            {

                BETRA_Daten.Index_Schluessel_Dax = "000";
            }

            BT_IndexbeteiligungInfo fuellen_beteiligung = BT_IndexbeteiligungInfo.Create(hauptversicherung);
            if (fuellen_beteiligung != null && fuellen_beteiligung.Schluessel != null)
            {
                // The format "000" pads the share to three digits, for example 5 becomes "005".
                BETRA_Daten.Index_Anteil_Dax = fuellen_beteiligung.Schluessel.Value.ToString("000");
            }
            else
            {
                BETRA_Daten.Index_Anteil_Dax = "000";
            }

            #endregion

            #region Krankenversicherung 4509

            // For TG6, statutory cover gives "G", otherwise private cover gives "P", otherwise
            // "U".
            if (HatTG6())
            {
                if (versicherteperson.GesetzlicheKrankenversicherung != null && versicherteperson.GesetzlicheKrankenversicherung.GesetzlichVersichert == true)
                {
                    betraDaten.Krankenversicherungsart = "G";
                }
                else if (versicherteperson.PrivateKrankenversicherung != null && versicherteperson.PrivateKrankenversicherung.Versichert == true)
                {
                    betraDaten.Krankenversicherungsart = "P";
                }
                else
                {
                    betraDaten.Krankenversicherungsart = "U";
                }
            }
            #endregion
            #endregion

            #region Erlebensfallgarantie 4609

            if (hauptversicherung.WeiteresProduktAttribut.Contains(SYRIVO.Net.DM.Zendelio.Leben.BT_ST_WeiteresProduktAttribut.KlassischeKapitalanlage)) // Set the Erlebensfallgarantie ist Verpflichtend
            {
                //Erlebensfall 100%/75%
                if (hauptversicherung.VorgabeGarantierteErlebensfallleistung == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_VorgabeGarantierteErlebensfallleistung.Gemaess_Beitragsgarantiestufe && hauptversicherung.Beitragsgarantiestufe != null)
                {
                    betraDaten.Erlebensfallgarantie_Prozentsatz = setPrefix(hauptversicherung.Beitragsgarantiestufe.Value, 3, "0") + "00";
                    return;
                }

                //100%
                if (hauptversicherung.WeiteresProduktAttribut.Contains(SYRIVO.Net.DM.Zendelio.Leben.BT_ST_WeiteresProduktAttribut.KlassischeKapitalanlage)) // Set the Erlebensfallgarantie ist Verpflichtend
                    if (hauptversicherung.VorgabeGarantierteErlebensfallleistung == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_VorgabeGarantierteErlebensfallleistung.Einzahlung)
                    {
                        // Einzahlung gives a fixed code and ends the method.
                        betraDaten.Erlebensfallgarantie_Prozentsatz = "99900";
                        return;
                    }

                //75%
                if (hauptversicherung.WeiteresProduktAttribut.Contains(SYRIVO.Net.DM.Zendelio.Leben.BT_ST_WeiteresProduktAttribut.KlassischeKapitalanlage)) // Set the Erlebensfallgarantie ist Verpflichtend
                    if (hauptversicherung.VorgabeGarantierteErlebensfallleistung == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_VorgabeGarantierteErlebensfallleistung.Beitraege)
                    {
                        // Beitraege gives a fixed code. Any other requirement leaves the
                        // percentage field unchanged.
                        betraDaten.Erlebensfallgarantie_Prozentsatz = "05000";
                    }

            }
            #endregion
        }
        #endregion


        #endregion
    }
}
