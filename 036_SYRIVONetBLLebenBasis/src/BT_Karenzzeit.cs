/*
 * Checks and corrects the waiting period (Karenzzeit) of disability cover for the insured person
 * VP or a further insured person MVP. KarenzzeitErlaubt decides by tariff and person whether a
 * waiting period may be agreed at all. PruefeKarenzzeit deletes a stored period when it is not
 * allowed, and IstBuzKarenzzeitDauerZugelassenUndAnpassen moves a stored period onto the nearest
 * value of Auswahlliste. Periods are read in months from the first matching cover entry and
 * written to every matching entry by SetBuzKarenzzeit. The correcting methods return true only
 * when they changed data, and they hand out a notice through their out parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_Karenzzeit : BT_LebenPruefung
    {
        private const string Feldtext = "Karenzzeit";
        /// <summary>
        /// Product and variant list from the constructor; every instance read and write of the
        /// waiting period goes through these two fields.
        /// </summary>
        BT_Produkt lebenProdukt;
        /// <summary>
        /// Filters which cover entries GetArbeitskraftAbsicherungen returns for a person.
        /// </summary>
        List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> alleAuspraegungen;

        public BT_Karenzzeit(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            this.lebenProdukt = _lebenProdukt;
            this.alleAuspraegungen = _alleAuspraegungen;
        }

        /// <summary>
        /// Leaves lebenProdukt and alleAuspraegungen null; the static members Auswahlliste and
        /// KarenzzeitErlaubt do not depend on them.
        /// </summary>
        public BT_Karenzzeit()
            : base(null, null, null, null, 0)
        {
        }

        /// <summary>
        /// The main insurance is only checked for null; the check itself runs against the insured
        /// person VP.
        /// </summary>
        public bool PruefeKarenzzeitVP(BT_Elementarprodukt _hv, out IBT_Meldung _meldung)
        {
            IBT_Meldung meldung = null;

            if (_hv == null)
            {
                _meldung = meldung;
                return false;
            }

            if (PruefeKarenzzeit(_hv, VP, out meldung))
            {
                _meldung = meldung;
                return true;
            }

            _meldung = meldung;
            return false;
        }

        /// <summary>
        /// Same as PruefeKarenzzeitVP, but for the further insured person MVP.
        /// </summary>
        public bool PruefeKarenzzeitMVP(BT_Elementarprodukt _hv, out IBT_Meldung _meldung)
        {
            IBT_Meldung meldung = null;

            if (_hv == null)
            {
                _meldung = meldung;
                return false;
            }

            if (PruefeKarenzzeit(_hv, MVP, out meldung))
            {
                _meldung = meldung;
                return true;
            }

            _meldung = meldung;
            return false;
        }

        public bool PruefeKarenzzeit(BT_Elementarprodukt _hv, BT_Person _person, out IBT_Meldung _meldung)
        {
            IBT_Meldung meldung = null;

            // KarenzzeitErlaubt fills _meldung with the reason when it refuses, and that reason
            // stays the output unless a deletion replaces it.
            if (!KarenzzeitErlaubt(lebenProdukt, _person, alleAuspraegungen, out _meldung))
            {
                // Deletion is attempted only when a period is stored at all, whether or not
                // KarenzzeitErlaubt gave a reason.
                if (GetBuzKarenzzeit(lebenProdukt, _person) != null)
                {
                    if (LoescheKarenzzeit(_person, out meldung))
                    {
                        _meldung = meldung;
                        return true;
                    }
                }
                return false;
            }

            _meldung = meldung;
            // Allowed case: no change and a null notice.
            return false;
        }

        public bool LoescheKarenzzeit(BT_Person _person, out IBT_Meldung _meldung)
        {
            IBT_Meldung meldung = null;
            if(GetBuzKarenzzeit(lebenProdukt, _person)!=null)
            {
                // Only a positive period counts as set; a stored 0 ("keine") is neither cleared
                // nor reported.
                if (GetBuzKarenzzeit(lebenProdukt, _person) > 0)
                {
                    Nullable<int> buzKarenzzeit = null;
                    // Passing null makes SetBuzKarenzzeit clear the period on every matching cover
                    // entry.
                    SetBuzKarenzzeit(buzKarenzzeit, _person, lebenProdukt);
                    string fehlerMeldung = "Der Einschluss einer Karenzzeit ist bei Tarif " + lebenProdukt.Bezeichnung + " nicht zugelassen und wurde gelöscht.";
                    _meldung = BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(fehlerMeldung);
                    return true;
                }
            }

            _meldung = meldung;
            return false;
        }


        /// <summary>
        /// Wrapper for MVP; returns true only when the period was changed.
        /// </summary>
        public bool IstBuzKarenzzeitDauerZugelassenUndAnpassenMVP(out IBT_Meldung _meldung)
        {
            IBT_Meldung meldung = null;
            if (IstBuzKarenzzeitDauerZugelassenUndAnpassen(MVP, out meldung))
            {
                _meldung = meldung;
                return true;
            }
            _meldung = meldung;
            return false;
        }

        public bool IstBuzKarenzzeitDauerZugelassenUndAnpassenVP(out IBT_Meldung _meldung)
        {
            IBT_Meldung meldung = null;
            if (IstBuzKarenzzeitDauerZugelassenUndAnpassen(VP, out meldung))
            {
                _meldung = meldung;
                return true;
            }
            _meldung = meldung;
            return false;
        }

        /// <summary>
        /// Moves a stored period that is not in Auswahlliste onto an allowed value. A missing
        /// person, a missing period or a missing list leaves the data unchanged and returns false
        /// with a null notice.
        /// </summary>
        public bool IstBuzKarenzzeitDauerZugelassenUndAnpassen(BT_Person _person, out IBT_Meldung _meldung)
        {
            IBT_Meldung meldung = null;
            _meldung = meldung;
            if(_person==null)
            {
                return false;
            }

            int? karenzzeitUebergeben = GetBuzKarenzzeit(lebenProdukt, _person);

            var auswahlKarenzzeit = Auswahlliste();
            if(karenzzeitUebergeben==null)
            {
                return false;
            }

            if(auswahlKarenzzeit==null)
            {
                return false;
            }
            
            // A period that already equals a key of the list needs no change, so neueKarenzzeit
            // stays null.
            var aktuellesElement = auswahlKarenzzeit.Find(x => x.Schluessel == karenzzeitUebergeben);
            int? neueKarenzzeit = null;

            if(aktuellesElement == null && auswahlKarenzzeit.Count != 0)
            {
                // A single allowed value is taken whatever the stored period is.
                if (auswahlKarenzzeit.Count == 1)
                {
                    neueKarenzzeit = auswahlKarenzzeit.FirstOrDefault().Schluessel;
                }
                else
                {
                    // Values outside the range snap to its ends; with keys 0 and 3, a period of 5
                    // becomes 3 and a period of -1 becomes 0.
                    var karenzzeitMin = auswahlKarenzzeit.Min(x => x.Schluessel);
                    var karenzzeitMax = auswahlKarenzzeit.Max(x => x.Schluessel);
                    if (karenzzeitUebergeben < karenzzeitMin)
                    {
                        neueKarenzzeit = karenzzeitMin.Value;
                    }
                    else if (karenzzeitUebergeben > karenzzeitMax)
                    {
                        neueKarenzzeit = karenzzeitMax.Value;
                    }
                    else
                    {
                        // Walks adjacent pairs, so the list must be sorted by ascending key, as
                        // Auswahlliste is; exact matches were already handled, so strict bounds
                        // suffice.
                        for (int i = 0; i < auswahlKarenzzeit.Count - 1; i++)
                        {
                            int x1 = auswahlKarenzzeit.ElementAt(i).Schluessel.Value;
                            int x2 = auswahlKarenzzeit.ElementAt(i+1).Schluessel.Value;
                            int x = karenzzeitUebergeben.Value;
                            //von-bis-Bereich (nur x1 und x2)
                            if (IntBetween(x, x1, x2))
                            {
                                // Nearest of the two neighbours wins. With 0 and 3, a period of 1
                                // gives distances 1 and 2 and becomes 0, while 2 gives distances 2
                                // and 1 and becomes 3.
                                int betragX1 = System.Math.Abs(x - x1);
                                int betragX2 = System.Math.Abs(x - x2);

                                if (betragX1 < betragX2)
                                {
                                    neueKarenzzeit = x1;
                                }
                                else if (betragX1 == betragX2)
                                {
                                    //Falle Toleranzmessung ist so definiert, daß bei Differenz ==0 der untere Wert genommen wird
                                    neueKarenzzeit = x1;
                                }
                                else
                                {
                                    neueKarenzzeit = x2;
                                }
                            }
                        }
                    }
                }
            }


            if (neueKarenzzeit != null)
            {
                // Writes to every matching cover entry, so all of them carry the same value
                // afterwards.
                SetBuzKarenzzeit(neueKarenzzeit, _person, lebenProdukt);
                string fehlerMeldung = "Die übergebene Karenzzeitdauer von " + karenzzeitUebergeben + " Monaten wurde auf " + neueKarenzzeit + " Monate geändert";
                _meldung = BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(fehlerMeldung);
                return true;
            }
            _meldung = meldung;
            return false;
        }


        /// <summary>
        /// Excludes both bounds unless _inclusive is set; IntBetween(3, 0, 3) is false.
        /// </summary>
        static bool IntBetween(int _num, int _lower, int _upper, bool _inclusive = false)
        {
            return _inclusive
              ? _lower <= _num && _num <= _upper
              : _lower < _num && _num < _upper;
        }

        /// <summary>
        /// Builds a new list on each call with keys 0 ("keine") and 3 months in ascending order,
        /// which the nearest-value search relies on.
        /// </summary>
        public static BT_List<BT_AuswahlEintrag<Nullable<int>>> Auswahlliste()
        {
            BT_List<BT_AuswahlEintrag<Nullable<int>>> ergebnis = new BT_List<BT_AuswahlEintrag<Nullable<int>>>();
            ergebnis.Add(new BT_AuswahlEintrag<Nullable<int>>(0, "keine"));
            ergebnis.Add(new BT_AuswahlEintrag<Nullable<int>>(3, "3"));
            return ergebnis;
        }


        /// <summary>
        /// Schüler-BU vor Ausbildungsbeginn, Student-BU, Berufsunfähigkeitsrente mit Anbindung Ra
        /// Berufsunfähigkeitsrente mit Anbindung Rd, Dynamische Anpassung der Berufsunfähigkeitsrente
        /// HV ist Ibu, Sonst ist ok
        /// </summary>
        public static bool KarenzzeitErlaubt(BT_Produkt _lebenProdukt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen, out IBT_Meldung _meldung)
        {
            // Runs through the rules in a fixed order; the first rule that refuses sets the notice
            // and returns false.
            BT_MeldungsFactory meldungFabrik = BT_MeldungsFactory.Instance;
            _meldung = null;
            if (_lebenProdukt == null)
            {
                _meldung = meldungFabrik.GetHinweismeldungInnerhalbErlaubtFunktionen(string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext, "Nichtvorhandensein eines Lebenproduktes"));
                return false;
            }

            // A missing person refuses without a notice.
            if (_person == null)
            {
                return false;
            }

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                _meldung = meldungFabrik.GetHinweismeldungInnerhalbErlaubtFunktionen(string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext, "Nichtvorhandensein einer Hauptversicherung"));
                return false;
            }

            // Pension funds and pension schemes never allow a waiting period.
            if (_lebenProdukt.IstPensionskasse() || _lebenProdukt.IstPensionsfonds())
            {
                _meldung = meldungFabrik.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.KarenzzeitNichtErlaubt, "Aufgrund Tarif kann Karenzzeit nicht vereinbart werden.");
                return false;
            }

            if (_person.IstBerufSchuelerStudentSchuelerBu())
            {
                _meldung = meldungFabrik.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.KarenzzeitNichtErlaubt, "Zur Schüler-BU kann Karenzzeit nicht vereinbart werden.");
                return false;
            }

            if (hv.IstIbu())
            {
                _meldung = meldungFabrik.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.KarenzzeitNichtErlaubt, "Aufgrund Tarif kann Karenzzeit nicht vereinbart werden.");
                return false;
            }

            BT_BULeistungsumfangInfo buzVal = BT_BULeistungsumfangInfo.Create(_lebenProdukt, _person);
            // Without benefit-scope info, or with the EM_EM variant, a waiting period is refused.
            if (buzVal == null || buzVal.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM)
            {
                _meldung = meldungFabrik.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.KarenzzeitNichtErlaubt, "Aufgrund Tarif kann Karenzzeit nicht vereinbart werden.");
                return false;
            }

            // For a main insurance of the SBU kind, the rules below decide alone, and the BUZ
            // checks further down are not reached.
            if (hv.IstSbu())
            {
                if (hv.HatGarantierteRentensteigerung() || hv.IstEinsteigerBU())
                {
                    _meldung = meldungFabrik.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.KarenzzeitNichtErlaubt, "Aufgrund Tarif kann Karenzzeit nicht vereinbart werden.");
                    return false;
                }
                // Within SBU only the Comfort and Premium variants allow a waiting period; any
                // other variant is refused.
                if (hv.IstComfortBU() || hv.IstPremiumBU())
                {
                    return true;
                }

                _meldung = meldungFabrik.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.KarenzzeitNichtErlaubt, "Aufgrund Tarif kann Karenzzeit nicht vereinbart werden.");
                return false;
            }

            // With BUZ or BUZ-C cover for the person, a waiting period is allowed unless a
            // dynamic, Ra or Rd is included.
            if (_lebenProdukt.HatBuz(_person) || _lebenProdukt.HatBuzC(_person))
            {
                BT_DynamikAuswahl buzDyn = BT_DynamikAuswahl.Create(_lebenProdukt);
                if (buzDyn != null)
                {
                    // Any dynamic other than KeineDynamik refuses; a null dynamic selection does
                    // not.
                    if (buzDyn.Schluessel != BT_DynamikAuswahl.KeineDynamik.Schluessel)
                    {
                        //Hat BUZ Dynamik-> Karenz nicht Erlaubt!
                        _meldung = meldungFabrik.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.KarenzzeitNichtErlaubt, "Bei Einschluss einer Dynamik kann Karenzzeit nicht vereinbart werden.");
                        return false;
                    }
                }

                if (_lebenProdukt.HatBuzRa(_person))
                {
                    _meldung = meldungFabrik.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.KarenzzeitNichtErlaubt, "Aufgrund Ra kann Karenzzeit nicht vereinbart werden.");
                    return false;
                }

                if (_lebenProdukt.HatBuzRd(_person))
                {
                    _meldung = meldungFabrik.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.KarenzzeitNichtErlaubt, "Aufgrund Rd kann Karenzzeit nicht vereinbart werden.");
                    return false;
                }

                //in allen anderen Fällen ist die Karenzzeit erlaubt
                return true;
            }
            // Without SBU or BUZ cover the period is refused without a notice.
            return false;
        }

        /// <summary>
        /// Reads the period in months from the first cover entry for the person only; years count
        /// as 12 months each. Example: 1 year and 3 months give 15, 6 months alone give 6, and both
        /// null give null.
        /// </summary>
        public Nullable<int> GetBuzKarenzzeit(BT_Produkt _produkt, BT_Person _person)
        {
            BT_ArbeitskraftAbsicherung vs = _produkt.GetArbeitskraftAbsicherungen(alleAuspraegungen, _person).FirstOrDefault();
            if (vs != null)
            {
                if (vs.Karenzzeit != null)
                {
                    Nullable<int> aktuellerWert = null;

                    if (vs.Karenzzeit.LaufzeitJahre != null)
                    {
                        aktuellerWert = vs.Karenzzeit.LaufzeitJahre * 12;
                    }
                    if (vs.Karenzzeit.LaufzeitMonate != null)
                    {
                        if (aktuellerWert != null)
                        {
                            aktuellerWert += vs.Karenzzeit.LaufzeitMonate;
                        }
                        else
                        {
                            aktuellerWert = vs.Karenzzeit.LaufzeitMonate;
                        }
                    }
                    return aktuellerWert;
                }
            }
            return null;
        }

        public void SetBuzKarenzzeit(Nullable<int> _buzKarenzzeitMonate, BT_Person _person, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            // Unlike GetBuzKarenzzeit, every matching entry is written, not only the first one.
            var vsListe = _lebenProdukt.GetArbeitskraftAbsicherungen(alleAuspraegungen, _person);
            if (vsListe == null)
            {
                return;
            }

            if (vsListe.Count == 0)
            {
                return;
            }

            foreach (BT_ArbeitskraftAbsicherung vs in vsListe)
            {
                // When clearing, entries that have no period are left untouched; a non-null value
                // is written to all of them.
                if(_buzKarenzzeitMonate != null  ||  vs.Karenzzeit != null)
                {
                    vs.SetKarenzzeit(_buzKarenzzeitMonate);
                }
            }

        }

    }

}
