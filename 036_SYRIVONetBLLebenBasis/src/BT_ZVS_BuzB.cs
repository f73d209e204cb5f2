/*
 * Keeps the permission state for the BUZ-B premium-waiver rider of the insured person (VP) and the
 * co-insured person (MVP). The constructor reads each person's BUZ-B coverage from the product and
 * looks up whether the tariff's permitted-rider list allows "BUZ-B". PruefeBuzB later uses both to
 * report coverage that is present but not allowed. The static helpers create the rider, align the
 * waiver's duration and waiting period with SH/SHR in self-standing BU products, and read the
 * waiver's end age.
 */
namespace SYRIVO.Net.BL.LebenBasis
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Version;

    using SYRIVO.Net.BL.LebenBasis.Properties;

    using SYRIVO.Net.DM.Schnittstelle;
    using BT_Dauer = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer;

    public class BT_ZVS_BuzB : BT_LebenPruefung
    {
        public const string Tarifbezeichnung = "BUZ-B";

        public const string Kurzbezeichnung = "B";

        // Versicherte Person
        public decimal? MinWertVP { get; set; }

        public decimal? MaxWertVP { get; set; }

        public decimal? MinProzentwertVP { get; set; }

        public decimal? MaxProzentwertVP { get; set; }

        // Mit versicherte Person
        public decimal? MinWertMVP { get; set; }

        public decimal? MaxWertMVP { get; set; }

        public decimal? MinProzentwertMVP { get; set; }

        public decimal? MaxProzentwertMVP { get; set; }

        public BT_ArbeitskraftAbsicherung BUZBVP { get; set; }

        public BT_ArbeitskraftAbsicherung BUZBMVP { get; set; }

        public bool VPBUZBErlaubt { get; set; }

        public bool MVPBUZBErlaubt { get; set; }

        public BT_ZVS_BuzB(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul) : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            // VP and MVP come from the base class. When a person is null, that person's coverage
            // stays null and its flag stays false, so PruefeBuzBPerson reports nothing for that
            // person.
            if (VP != null)
            {
                InitVP();
            }

            if (MVP != null)
            {
                InitMVP();
            }
        }

        private void InitVP()
        {
            BUZBVP = Lebenprodukt.GetBeitragsbefreiungB(VP);
            // IstBuzBErlaubtVP already sets VPBUZBErlaubt itself; the hint it builds when the
            // rider is not allowed is dropped here.
            VPBUZBErlaubt = IstBuzBErlaubtVP();
        }

        private void InitMVP()
        {
            BUZBMVP = Lebenprodukt.GetBeitragsbefreiungB(MVP);

            // This is the same lookup as for VP, but uses the MVP role and produces no hint
            // message.
            List<BT_AuswahlEintrag<string>> zvsErlaubt = BT_ZVSInfo.ZVSErlaubt(Lebenprodukt, TarifBegrenzungen, EnumMVP);
            MVPBUZBErlaubt = zvsErlaubt.Any(_eintrag => _eintrag.Schluessel == Tarifbezeichnung && !String.IsNullOrEmpty(_eintrag.Wert));
        }

        public Boolean IstBuzBErlaubtVP()
        {
            IBT_Meldung meldung;
            return IstBuzBErlaubtVP(out meldung);
        }

        public Boolean IstBuzBErlaubtVP(out IBT_Meldung _meldung)
        {
            _meldung = null;
            // The permitted list is queried again on every call, so the flag follows the current
            // product and tariff limits. A "BUZ-B" key with an empty Wert counts as not allowed.
            List<BT_AuswahlEintrag<string>> zvsErlaubt = BT_ZVSInfo.ZVSErlaubt(Lebenprodukt, TarifBegrenzungen, EnumVP);
            VPBUZBErlaubt = zvsErlaubt.Any(_eintrag => _eintrag.Schluessel == Tarifbezeichnung && !String.IsNullOrEmpty(_eintrag.Wert));
            
            if (VPBUZBErlaubt) return true;
            // Only reached when the rider is not allowed: the hint carries the tariff name
            // formatted into the resource text.
            _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(String.Format(Resources.FehlerNichtErlaubtWegenTarif, Tarifbezeichnung));
            return false;
        }

        /// <summary>
        /// The VP is checked first and its error wins; an MVP error is returned only when the VP
        /// has none, and null means both passed.
        /// </summary>
        public IBT_Meldung PruefeBuzB()
        {
            var inVp = PruefeBuzBPerson(VPBUZBErlaubt, BUZBVP);

            if (null != inVp)
            {
                return inVp;
            }

            var inMvp = PruefeBuzBPerson(MVPBUZBErlaubt, BUZBMVP);

            if (null != inMvp)
            {
                return inMvp;
            }

            return null; 
        }

        public IBT_Meldung PruefeBuzBPerson(bool _erlaubt, BT_ArbeitskraftAbsicherung _buzB)
        {
            // Coverage that exists while not allowed is an error unless its Auspraegung is
            // nichtsVergleichen. Coverage that is allowed, or absent, yields null.
            if (!_erlaubt && _buzB != null)
            {
                // The two values are compared by their text forms, not as values of one enum type.
                if (_buzB.Auspraegung.Wert.ToString() != BT_STE_UnfaehigkeitsZusatzAuspraegungBasis.nichtsVergleichen.ToString())
                {
                    var text = String.Format(Resources.FehlerDatenklasseBestuecktAberNichtErlaubt, Tarifbezeichnung);
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(text);
                }
            }

            return null;
        }

        public Boolean KorrigiereBuzBVP(out IBT_Meldung _meldung)
        {
            IBT_Meldung meldung = null;

            // Correcting the VP's coverage against the occupation is delegated to BT_ZVS_Buz. The
            // message it writes is kept only when it returns true; on false, _meldung is set to
            // null.
            if (BT_ZVS_Buz.KorrekturBuzBazBerufProPerson(out _meldung, VP, BUZBVP, Lebenprodukt, TarifBegrenzungen, AktuellerBenutzer))
            {
                return true;
            }

            _meldung = meldung;
            return false;
        }

        public Boolean KorrigiereBuzBMVP(out IBT_Meldung _meldung)
        {
            IBT_Meldung meldung = null;

            // Same as the VP correction, but for the co-insured person and BUZBMVP.
            if (BT_ZVS_Buz.KorrekturBuzBazBerufProPerson(out _meldung, MVP, BUZBMVP, Lebenprodukt, TarifBegrenzungen, AktuellerBenutzer))
            {
                return true;
            }

            _meldung = meldung;
            return false;
        }

        /// <summary>
        /// Alle Fälle, bei denen der Versicherer klagen könnte, da er im Schadensfall die BU-Beiträge und/oder BU-Rente mit den Kosten für häusliche Krankenpflege verrechnen muss.
        /// Deswegen soll (sofern SH/SHR= ja) die Laufzeit der Beitragsbefreiung gleich gehalten werden (mindest des Wertes von SH/SHR?)
        /// </summary>
        public static void KorrigiereDauerVonBGleichDauerSHInklKarenzzeit(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            // Only products where IstBUSelbstaendig holds are touched, and only when both the
            // waiver and the SH/SHR coverage exist for the person.
            if (_lebenProdukt.IstBUSelbstaendig())
            {
                BT_ArbeitskraftAbsicherung beitragsbefreiungBUSelbstaendig = _lebenProdukt.GetBeitragsbefreiung(_person);
                BT_ArbeitskraftAbsicherung schnellHilfeSHOderSHR = _lebenProdukt.GetSchnellHilfeSHOderSHR(_person);

                if (beitragsbefreiungBUSelbstaendig != null && schnellHilfeSHOderSHR != null)
                {
                    int? beitragsbefreiungBUSelbstaendigDauerJahre = beitragsbefreiungBUSelbstaendig.DauerInJahren();
                    int? schnellHilfeSHOderSHRDauerJahre = schnellHilfeSHOderSHR.DauerInJahren();

                    // Example: SH/SHR runs 20 years while the waiver runs 15 years or has no
                    // duration, so the waiver is set to SH/SHR's years and months from the product
                    // start. If SH/SHR has no year value, the duration is left unchanged.
                    if (schnellHilfeSHOderSHRDauerJahre.HasValue && (!beitragsbefreiungBUSelbstaendigDauerJahre.HasValue || beitragsbefreiungBUSelbstaendigDauerJahre != schnellHilfeSHOderSHRDauerJahre))
                    {
                        int? schnellHilfeSHOderSHRDauerMonate = schnellHilfeSHOderSHR.DauerInMonate();

                        BT_VersicherungsdauerHV.KorrigiereDauer(beitragsbefreiungBUSelbstaendig, schnellHilfeSHOderSHRDauerJahre, schnellHilfeSHOderSHRDauerMonate, _lebenProdukt.Beginn_DateTime, false);
                    }

                    // Wenn es KEINE KT IST SOLL die KArenzzeit anhand der IBU/SBU/ABU-Karenz anpassen!
                    if (!_lebenProdukt.IstSgu())
                    {
                        BT_ArbeitskraftAbsicherung elementarProdukt = _lebenProdukt.GetArbeitskraftAbsicherungHV();

                        if (elementarProdukt != null)
                        {
                            if (elementarProdukt.IstIbu() || elementarProdukt.IstSbu())
                            {
                                //Wenn es eine IBU-SBU-ABU ist ... Karenzzeit muß anhand der Karenz angepasst werden.
                                BT_Dauer hKarenz = elementarProdukt.Karenzzeit;

                                if (hKarenz != null)
                                {
                                    // Only the month count of the IBU/SBU waiting period is copied
                                    // to the waiver.
                                    beitragsbefreiungBUSelbstaendig.SetKarenzzeit(hKarenz.LaufzeitMonate);
                                }
                            }
                        }
                    }
                }
            }
        }

        public static void ErzeugeBuzB(BT_Produkt _produkt, BT_Person _person)
        {
            // The new coverage is held only in this local variable; no instance's BUZBVP property
            // is set. When creation succeeds, dynamics of the main insurance in the benefit case
            // is switched off.
            BT_ArbeitskraftAbsicherung BUZBVP = BT_ZVS_Buz.ErzeugeBuz(_produkt, _person, null, BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung);

            if (BUZBVP != null)
            {
                BUZBVP.DynamisierungDerHauptversicherungImLeistungsfall = false;
            }
        }

        public static int? GetBuzEndalterBeitragsbefreiung(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen)
        {
            // Only the first matching waiver coverage is used. A null or empty list gives null, as
            // does a coverage without Endalter.
            BT_List<BT_ArbeitskraftAbsicherung> beitragsbefreiungBUZ = _produkt.BeitragsbefreiungElementarProdukt(_alleBuzAuspraegungen, _person);

            var buz = beitragsbefreiungBUZ?.FirstOrDefault();

            return buz?.Endalter;
        }
    }
}
