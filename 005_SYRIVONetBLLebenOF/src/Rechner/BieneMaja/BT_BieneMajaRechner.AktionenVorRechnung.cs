/*
 * Prepares the data of a life insurance product with child and Versorger variants before its
 * calculation runs, and builds the settings field groups for its input screens.
 * AktionenVorRechnung is the entry point: it presets the child's Beruf, fills a missing Dauer and
 * Beitrag, aligns the begin dates of the accident and health supplements with the life product,
 * then runs SetzeBuzDaten and finally the base class step. The other methods switch the Versorger
 * option, delete supplements along with their document requests and files, and drop a policyholder
 * who is no longer needed. All of them read and change shared state: LebenProdukt, PartnerListe,
 * TAA and Daten.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.BieneMaja
{
    /// <summary>
    /// Rechner des Biene Maja
    /// </summary>
    public partial class BT_BieneMajaRechner : BT_LebenOF
    {
        /// <summary>
        /// Fills the disability supplements before calculation. For a Junior Schutzbrief without
        /// Versorger, every Arbeitskraftabsicherung supplement that has no Auspraegung gets
        /// KomfortBU. When an insured person and a begin date exist, the one-Versorger variant also
        /// sets begin, end age, Dauer and a default Beitrag on the Beitragsbefreiung. The variant
        /// without Versorger instead copies the begin date and clears the Dynamik on two
        /// supplements.
        /// </summary>
        private void SetzeBuzDaten()
        {
            BT_Elementarprodukt lebenElementarProdukt = LebenElementarProduktHV;
            BT_Person versichertePerson = VersichertePerson;

            if (lebenElementarProdukt.IstJuniorSchutzBriefOhneVersorger())
            {
                List<BT_ArbeitskraftAbsicherung> lebenArbeitskraftAbsicherungsListe = LebenProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung();

                if (lebenArbeitskraftAbsicherungsListe.Count > 0)
                {
                    foreach (var lebenArbeitskraftAbsicherung in lebenArbeitskraftAbsicherungsListe)
                    {
                        if (lebenArbeitskraftAbsicherung.Auspraegung == null)
                        {
                            // Only empty values are filled, so an Auspraegung that was already
                            // chosen is kept.
                            lebenArbeitskraftAbsicherung.Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU;
                        }
                    }
                }
            }

            if (versichertePerson != null)
            {
                if (lebenElementarProdukt.Beginn_DateTime.HasValue)
                {
                    if (lebenElementarProdukt.IstJuniorSchutzBriefEinVersorger())
                    {
                        BT_Person mitVersichertePerson = MitVersichertePerson;

                        if (mitVersichertePerson != null)
                        {
                            if (mitVersichertePerson.Geburtsdatum_DateTime.HasValue)
                            {
                                // Both the end age of the co-insured Versorger and the
                                // Beitragsbefreiung supplement must exist; otherwise this variant
                                // leaves all supplements unchanged.
                                int? endalter = LebenProdukt.GetEndalterMitversicherterVersorger(PartnerListe);
                                BT_ArbeitskraftAbsicherung buzVorsorgerHilfe = LebenProdukt.GetBeitragsbefreiung(versichertePerson);

                                if (buzVorsorgerHilfe != null && endalter.HasValue)
                                {
                                    if (lebenElementarProdukt.Beginn_DateTime.HasValue)
                                    {
                                        buzVorsorgerHilfe.Beginn_DateTime = lebenElementarProdukt.Beginn_DateTime;

                                        // A temporary field info whose Max is filled by
                                        // BestueckeEfiMitBuzMaxEndalterB; only that maximum end
                                        // age is used below.
                                        var efiMaxEndalterBuz = new BT_ErfassungsfeldInfo<int?>();

                                        BestueckeEfiMitBuzMaxEndalterB(LebenProdukt, versichertePerson, AktuellerBenutzer,
                                                                       efiMaxEndalterBuz, PartnerListe);

                                        // The derived maximum end age is applied only when no
                                        // Endalter is set, so an entered end age survives. Dauer
                                        // is then recalculated from the end ages in either case.
                                        if (!buzVorsorgerHilfe.Endalter.HasValue)
                                        {
                                            SetBuzEndalterBeitragsbefreiung(efiMaxEndalterBuz.Max, LebenProdukt, versichertePerson, AlleBuzAuspraegungen);

                                        }
                                        AktualisiereDauerAnhandEndalterZVS(LebenProdukt);
                                    }

                                    // Adds a single Gesamtbeitrag entry only when the supplement
                                    // has no Beitrag yet and has a Dauer. Its term copies the
                                    // supplement's LaufzeitJahre into a new BT_Dauer object, so
                                    // the Dauer object itself is not shared.
                                    if (buzVorsorgerHilfe.Beitrag.Count == 0 && buzVorsorgerHilfe.Dauer != null)
                                    {
                                        buzVorsorgerHilfe.Beitrag.Add(new BT_Beitrag());
                                        buzVorsorgerHilfe.Beitrag.Last().ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;
                                        buzVorsorgerHilfe.Beitrag.Last().Dauer = new BT_Dauer { LaufzeitJahre = buzVorsorgerHilfe.Dauer.LaufzeitJahre };

                                        return;
                                    }

                                }
                            }
                        }
                    }
                    else
                        if (lebenElementarProdukt.IstJuniorSchutzBriefOhneVersorger())
                        {
                            BT_ArbeitskraftAbsicherung buzVorsorgerHilfe = LebenProdukt.GetBeitragsbefreiung(versichertePerson);

                            if (buzVorsorgerHilfe != null)
                            {
                                // Runs exactly two passes. The first pass updates the
                                // Beitragsbefreiung; at its end the variable is replaced by the
                                // BuzRenteR supplement, which the second pass updates. The null
                                // check inside the loop covers a product without BuzRenteR.
                                for (int i = 0; i <= 1; i++)
                                {
                                    if (buzVorsorgerHilfe != null)
                                    {
                                        buzVorsorgerHilfe.Beginn_DateTime = lebenElementarProdukt.Beginn_DateTime;
                                        buzVorsorgerHilfe.Dynamik.Clear();
                                    }

                                    buzVorsorgerHilfe = LebenProdukt.GetBuzRenteR(versichertePerson);
                                }
                            }
                        }
                }
            }
        }


        /// <summary>
        /// VersorgerMitversichern setzten, BuzRenten umwandeln
        /// </summary>
        /// <param name="_wert">Versorger mitversichern ja/nein</param>
        /// <param name="_lebenProdukt">Lebensprodukt</param>
        public void SetzeVersorgerMitversichernJn(bool? _wert, ref BT_Produkt _lebenProdukt)
        {
            // A null value is treated like false and leads to the standard pension layout; only an
            // explicit true includes the Versorger.
            if (_wert == false || _wert == null)
            {
                //Ja/Nein-->Nein(=JSB als StandardBU): BUZ->JSB-BUR
                WechselInStandardRente(ref _lebenProdukt);
            }
            else
            if (_wert == true)
            {
                //Ja/Nein-->Ja(=Versorger einschließen: BUZ um VWZ-Baustein erweitert siehe BR: 1100544900:nvmJSBzweiVersor:andered
                WechselInRenteJSBEinVersorger(ref _lebenProdukt);
            }

            // The value is stored after the switch, including null, and BieneMajaDaten is created
            // on first use.
            if (_lebenProdukt.BieneMajaDaten == null) _lebenProdukt.BieneMajaDaten = new BT_BieneMajaDaten();
            _lebenProdukt.BieneMajaDaten.VersorgerMitversichern = _wert;
        }


        /// <summary>
        /// Deletes the health supplement from the last sales product, after first removing its
        /// document requests and their files.
        /// </summary>
        private void LoescheBieneMajaKrankenZusatzversicherung()
        {
            BT_KrankenProdukt krankenProdukt = TAA.GetKrankenProdukt();
            // Enumerable.Last throws when TAA holds no sales product, so at least one must exist.
            BT_Verkaufsprodukt verkaufsprodukt = TAA.Verkaufsprodukt.Last();

            if (krankenProdukt != null && verkaufsprodukt != null)
            {
                //Produkt löschen
                LoescheDokumentanforderungenUndDateien(krankenProdukt);

                verkaufsprodukt.Produkt.Remove(krankenProdukt);
            }
        }


        /// <summary>
        /// Same removal as for the health supplement, applied to the accident supplement returned
        /// by TAA.
        /// </summary>
        private void LoescheBieneMajaUnfallSchutzKompakt()
        {
            BT_SUHVersicherung suhVersicherung = TAA.GetUnfallZusatzProdukt();
            BT_Verkaufsprodukt verkaufsprodukt = TAA.Verkaufsprodukt.Last();

            if (suhVersicherung != null && verkaufsprodukt != null)
            {
                //Produkt löschen
                LoescheDokumentanforderungenUndDateien(suhVersicherung);

                verkaufsprodukt.Produkt.Remove(suhVersicherung);
            }
        }

        /// <summary>
        /// Removes every document request linked to the given product building block by its ID,
        /// together with the files those requests reference by DateiID. A null building block
        /// raises a BT_Exception.
        /// </summary>
        private void LoescheDokumentanforderungenUndDateien(BT_Produktbaustein _produktbaustein)
        {
            if (_produktbaustein == null)
            {
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.KsBl,
                                                                                    "LoescheDokumentanforderungenUndDateien: Produktbaustein fehlt"));
            }

            // The query is deferred and reads Daten.Dokumentanforderung each time it is
            // enumerated, including by Count().
            IEnumerable<BT_Dokumentanforderung> findeDokAnforderungen = from _da in Daten.Dokumentanforderung
                                                                        where _da.ProduktID != null && _da.ProduktID == _produktbaustein.ID
                                                                        select _da;
            if (findeDokAnforderungen.Count() > 0)
            {
                //Dokumente/Dateien löschen
                foreach (var dokAnf in findeDokAnforderungen)
                {
                    if (dokAnf != null && dokAnf.DateiID != null)
                    {
                        // Files are removed while the requests still exist, because the deferred
                        // query needs them to find the DateiIDs.
                        Daten.Datei.RemoveAll(_datei => _datei.DateiID == dokAnf.DateiID);
                    }
                }

                // The requests are removed only after the loop, since changing the list during the
                // foreach over the deferred query would throw.
                Daten.Dokumentanforderung.RemoveAll(_da => _da.ProduktID != null && _da.ProduktID == _produktbaustein.ID);
            }
        }



        /// <summary>
        /// Besonderheiten vor der Rentenrechnung
        /// </summary>
        public override void AktionenVorRechnung()
        {
            BT_Elementarprodukt lebenElementarProdukt = LebenElementarProduktHV;
            
            BT_Produkt lebenProdukt = LebenProdukt;
                        
            BerufDesKindesVorbelegen(lebenProdukt);                        

            if (lebenElementarProdukt.Dauer == null)
            {
                // Derives the Dauer from the end age and the persons in PartnerListe.
                lebenElementarProdukt.SetDauerAusEndalter(PartnerListe);
            }

            // Creates a default Beitrag only when none exists: the preset amount, in euros, with
            // the requested payment frequency.
            if (lebenElementarProdukt.Beitrag.Count < 1)
            {
                BT_Beitrag beitrag = new BT_Beitrag
                    {
                        Betrag = BT_Vorgabewert.GetVorgabeWert(lebenProdukt),
                        Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR, 
                        Zahlungsweise = lebenElementarProdukt.GewuenschteZahlungsweise
                    };

                lebenElementarProdukt.Beitrag.Add(beitrag);

                // The payment term is the contract term minus any Abrufphase of the main pension.
                // For example, 30 years of Dauer with a 5-year Abrufphase gives a 25-year payment
                // term.
                beitrag.Dauer = new BT_Dauer { LaufzeitJahre = lebenElementarProdukt.DauerInJahren() };

                BT_Rente renteHV = lebenProdukt.GetRenteHV();
                if (renteHV != null && renteHV.Abrufphase != null)
                {
                    beitrag.Dauer.LaufzeitJahre -= renteHV.Abrufphase.LaufzeitJahre;
                }
            }            

            // Both supplements are optional; each one that exists starts on the begin date of the
            // life product.
            var suhZk = TAA.GetUnfallZusatzProdukt();
            if (suhZk != null)
            {
                suhZk.SetBeginn(lebenProdukt.Beginn_DateTime);
            }

            var krankZk = TAA.GetKrankenProdukt();
            if (krankZk != null)
            {
                krankZk.SetBeginn(lebenProdukt.Beginn_DateTime);
            }

            SetzeBuzDaten();

            base.AktionenVorRechnung();
        }

        /// <summary>
        /// Beruf des Kindes angelehnt an Alter bestimmen
        /// </summary>
        /// <param name="_kind">Kind</param>
        /// <returns>Beruf</returns>
        public string StandardwertBerufFuersKindErmitteln(BT_Person _kind)
        {
            if (_kind != null)
            {
                if (_kind.Geburtsdatum_DateTime.HasValue)
                {
                    if (BT_AllgemeineFunktionen.Lebensalter(_kind.Geburtsdatum_DateTime.GetValueOrDefault()) < 7)
                        return BT_PersonBeruf.BerufKind;
                    return BT_PersonBeruf.BerufSchueler;
                }
            }

            return null;
        }
        
        /// <summary>
        /// Presets the insured child's Beruf on the elementary products. For an
        /// Arbeitskraftabsicherung, unless the main contract is the one-Versorger variant, the
        /// Beruf is set to Schueler when the person is not already Schueler, Student or SchuelerBu.
        /// For the main pension, the Beruf is set by age, and only when it is empty. The person
        /// handled last then gets a Berufsstand, Berufeklausel and Berufsschluessel.
        /// </summary>
        private void BerufDesKindesVorbelegen(BT_Produkt _lebenProdukt)
        {
            //Produkt prüfen
            if (_lebenProdukt == null)
            {
                return;
            }

            BT_Elementarprodukt hauptVertrag = _lebenProdukt.GetHauptVersicherung();

            if (hauptVertrag == null)
            {
                return;
            }
            
            // Keeps the person from the last product that assigned it, across loop passes; only
            // that person reaches the final block.
            BT_Person kind = null;

            //Alle Elementarprodukte holen
            foreach (BT_Elementarprodukt eProd in _lebenProdukt.Elementarprodukt.OfType<BT_Elementarprodukt>())
            {
                if (eProd is BT_ArbeitskraftAbsicherung)
                {
                    if (!hauptVertrag.IstJuniorSchutzBriefEinVersorger())
                    {
                        kind = eProd.GetVersichertePerson(PartnerListe);

                        if (kind != null)
                        {
                            // A non-main supplement whose person already has a Beruf is skipped,
                            // but kind still holds that person.
                            if (!string.IsNullOrWhiteSpace(kind.GetBeruf()) && eProd.IstHauptversicherung != true) continue;

                            if (!kind.IstBerufSchuelerStudentSchuelerBu())
                            {
                                kind.SetBeruf(BT_PersonBeruf.BerufSchueler);
                                SetAngebotMitBerufseingabe(true, kind, eProd);
                            }
                        }
                    }
                }
                else if (eProd is BT_Rente)
                {
                    if (eProd.IstHauptversicherung == true)
                    {
                        kind = eProd.GetVersichertePerson(PartnerListe);
                        
                        // When a co-insured person exists, that person takes the place of the
                        // insured person as the child.
                        if (eProd.MitversichertePerson != null)
                        {
                            kind = eProd.GetMitVersichertePerson(PartnerListe);  
                        }

                        if (kind != null && string.IsNullOrWhiteSpace(kind.GetBeruf()))
                        {
                            string beruf = StandardwertBerufFuersKindErmitteln(kind);

                            kind.SetBeruf(beruf);
                            SetAngebotMitBerufseingabe(true, kind, eProd);
                        }
                    }
                }
            }
            
            //OK-Informationen korrekt setzen
            if (kind != null)
            {
                // When no Berufsstand can be built from the person, NichtErwerbstaetig is filled
                // in before the clause and key are set.
                if (BT_BerufsstandInfo.Create(kind) == null)
                {
                    BT_BerufsstandInfo.FuelleBipro(BT_BerufsstandInfo.NichtErwerbstaetig.Schluessel, kind);
                }
                BT_LebenBerufe.SetBerufeklauselUndBerufsschluessel(kind);
            }
        }
        
        /// <summary>
        /// Alten VN aus der Partnerliste entfernen
        /// </summary>
        /// <remarks>Durch wechseln des VN von Versorger zu Kind</remarks>
        public void AltenVNLoeschen()
        {
            BT_Person vn = TAA.GetVersicherungsnehmerAlsPerson();

            if (vn != null)
            {
                BT_Person versorger = MitversicherterVersorger;
                BT_Person kind = KindBieneMaja;

                List<string> weiterVN = new List<string>();

                if (versorger != null)
                {
                    weiterVN.Add(versorger.PartnerID);
                }

                if (kind != null)
                {

                    weiterVN.Add(kind.PartnerID);
                }

                if (!weiterVN.Contains(vn.PartnerID))
                {
                    PartnerListe.Remove(vn);
                }
            }
        }

        /// <summary>
        /// Picks the preset field list by the type of the main contract: a pension gets the
        /// Vermoegensaufbau list, an Arbeitskraftabsicherung the Schulunfaehigkeit list. Any other
        /// type, a missing product or a missing main contract gives null.
        /// </summary>
        private List<BT_ErfassungsfeldInfo> AktuelleVoreinstellungsEfiListe(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return null;
            }

            BT_Elementarprodukt hauptVertrag = _lebenProdukt.GetHauptVersicherung();

            if (hauptVertrag == null)
            {
                return null;
            }

            List<BT_ErfassungsfeldInfo> efiListe = null;

            if (hauptVertrag is BT_Rente)
            {
                //Vermögensaufbau
                efiListe = VoreinstellungListeVermoegensaufbau;
            }
            else if (hauptVertrag is BT_ArbeitskraftAbsicherung)
            {
                //Schulunfähigkeit
                efiListe = VoreinstellungListeSchulunfaehigkeit;
            }

            return efiListe;
        }

        private static string AnzeigetextUberschriftKind()
        {
            return "Zu versorgendes Kind";
        }

        #region GetÜbersichtERfasssungsfelder

        /// <summary>
        /// Liefert die allgemeinen Erfassungsfelder (nur das was relevant ist für die Speditionen)
        /// </summary>
        /// <param name="_pruefen">Sollen die Felder geprüft werden oder nicht?</param>
        /// <returns>Liste mit den Erfassungsfeldern</returns>
        public override List<BT_ErfassungsfeldInfo> GetAllgemeinErfassungsfelder(bool _pruefen)
        {
            // Alles in eine Liste packen
            List<BT_ErfassungsfeldInfo> obergruppe = BT_BasisOF.GetExpanderListeModulUeberschrift(BT_Basis.GetModul(Daten), false);

            BT_ErfassungsfeldInfo gruppeBenuOF = BT_BasisOF.GetGruppeBenutzersteuerung();
            // Überschrift gibt es hier nicht
            BT_ErfassungsfeldInfo gruppeProgrammeinstellungen = GetGruppeProgrammeinstellungen(_pruefen);
            gruppeBenuOF.Add(gruppeProgrammeinstellungen);

            List<BT_ErfassungsfeldInfo> gruppenVoreinstellung = new List<BT_ErfassungsfeldInfo> { gruppeBenuOF, GetGruppeVoreinstellungen(_pruefen) };

            BT_ErfassungsfeldInfo debugButtonsAngebotPlus = GetDebugButtonsFuerEinstellungenAngebotPlus();
            if (debugButtonsAngebotPlus != null)
            {
                gruppenVoreinstellung.Add(debugButtonsAngebotPlus);
            }
            
            // FirstOrDefault on an empty heading list would give null and the call would throw, so
            // the list must have at least one entry.
            obergruppe.FirstOrDefault().KindInfos.AddRange(gruppenVoreinstellung);
            return obergruppe;
        }

        /// <summary>
        /// Gibt die Gruppe Programmrinstellungen mit den Allgemeinen Feldern zurück
        /// </summary>
        /// <param name="_pruefen">Sollen die Felder geprüft werden?</param>
        /// <returns>BT_ErfassungsfeldInfo</returns>
        protected override BT_ErfassungsfeldInfo GetGruppeProgrammeinstellungen(bool _pruefen)
        {
            BT_ErfassungsfeldInfo gruppeProgrammeinstellungen = BT_LebenEfiFactory.GruppeProgrammeinstellungen;
            BT_LebenEfiFactory.EinstiegAngebotPlusEFI(AktuellerBenutzer, TAA).AddTo(gruppeProgrammeinstellungen, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen);
            BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(Daten, AktuellerBenutzer, AktuellerVermittler).AddTo(gruppeProgrammeinstellungen, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen);
            BT_LebenEfiFactory.GetScanAntraegeVoreinstellungEfi(AktuellerVermittlerEmailadresse, Voreinstellungsdaten, Programmeinstellung).AddTo(gruppeProgrammeinstellungen, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen);
            BT_LebenEfiFactory.VoreinstellungManuellerRisikozuschlagEFI.AddTo(gruppeProgrammeinstellungen, GetWertVoreinstellungenManuellerRisikozuschlag, SetWertVoreinstellungenManuellerRisikozuschlag);

            //die Anzeige der nicht vollständigen Anträge wird jetzt direkt nach dem Einstieg durchgeführt, das Ergebnis wird aber auch wie bisher in den Einstellungen angezeigt
            BT_BasisOF.FuegeBlockUnvollstaendigeAntragsdatenfuerSchnellerePolicierungHinzu(gruppeProgrammeinstellungen, Programmeinstellung, TAA);
            return gruppeProgrammeinstellungen;
        }

        /// <summary>
        /// Gibt die Gruppe Vorreinstellungen zurück
        /// </summary>
        /// <param name="_pruefen">Sollen die Felder geprüft werden?</param>
        /// <returns>BT_ErfassungsfeldInfo</returns>
        protected override BT_ErfassungsfeldInfo GetGruppeVoreinstellungen(bool _pruefen)
        {
            BT_ErfassungsfeldInfo gruppeVoreinstellungen = BT_LebenEfiFactory.GruppeVoreinstellungen;
            gruppeVoreinstellungen.Add(GetGruppeVoreinstellungenVermoegensaufbau(_pruefen));
            gruppeVoreinstellungen.Add(GetGruppeVoreinstellungenReineSchulunfaehigkeit(_pruefen));

            BT_ErfassungsfeldInfo besondereVoreinstellungen = getVoreinstellungenVerkaufskonzepte(_pruefen);
            // KindInfos is checked for null before its count, so an empty sales concept group is
            // left out.
            if ((besondereVoreinstellungen.KindInfos != null) && (besondereVoreinstellungen.KindInfos.Count > 0))
            {
                gruppeVoreinstellungen.Add(besondereVoreinstellungen);
            }

            gruppeVoreinstellungen.Add(GetGruppeAngebotsausgabe(RechnerFuerVoreinstellungen, null, "Allgemein"));

            //am Schluss noch die "Reset"-Schaltfläche drunterpacken
            BT_ErfassungsfeldInfo voreinstellungsZeile = GetButtonZeileZuruecksetzen();
            if (voreinstellungsZeile != null)
            {
                gruppeVoreinstellungen.Add(voreinstellungsZeile);
            }

            return gruppeVoreinstellungen;
        }

        #endregion        
    }
}
