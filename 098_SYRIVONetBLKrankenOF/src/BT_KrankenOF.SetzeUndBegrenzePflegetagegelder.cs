/*
 * Writes values from entry fields (BT_ErfassungsfeldInfo) into the health-insurance offer data in
 * TAA and the customer's products, and forwards several IBT_Oberflaechensteuerung members to the
 * base class. SetWert dispatches each top-level field group by its key to a handler, and two of
 * those handlers are empty virtual hooks for derived classes. SetzeUndBegrenzePflegetagegelder
 * creates or updates up to four daily care allowance tariffs on one person's product, then caps
 * their amounts and leaves a warning in the shared m_fehler field. It also records per partner, in
 * m_ptsGeaendert, whether the PTS amount was entered as zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.AnalyseOF;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBestandsaktion;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.KrankenOF
{
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.Druckausgabesteuerung;
    using DM.Bipro.Partner;

    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Removes the group contract partner from the person; a null person is ignored.
        /// </summary>
        protected virtual void LoescheGruppenvertragspartnerFuerPerson(BT_Person _person)
        {
            if (_person == null)
                return;

            _person.Gruppenvertragspartner = null;
        }

        protected void SetZahlweiseAlleKrankenProdukte(String _zahlweise)
        {
            // Only the first sales product is used: its payment mode is set first, then the same
            // mode is set on each product it contains. Nothing happens if there is no sales
            // product or its product list is null.
            var produkt = TAA.Verkaufsprodukt.FirstOrDefault();
            if (produkt == null || produkt.Produkt == null)
                return;

            BT_ZahlweiseInfo.FuelleBiPro(_zahlweise, produkt);

            if (TAA.Verkaufsprodukt[0].Produkt != null && TAA.Verkaufsprodukt[0].Produkt.Count > 0)
            {
                foreach (var prod in TAA.Verkaufsprodukt[0].Produkt)
                {
                    BT_ZahlweiseInfo.FuelleBiPro(_zahlweise, prod);
                }
            }
        }

        /// <summary>
        /// For each child field keyed "Auslandsreiseversicherung", writes its text value into the
        /// product of the customer's child at position _anStelle. Other keys are skipped, and a
        /// null _efi does nothing.
        /// </summary>
        protected virtual void SetWertFuerKind(BT_ErfassungsfeldInfo _efi, int _anStelle)
        {
            if (_efi != null)
            {
                foreach (var efi in _efi.KindInfos)
                {
                    var schl = efi.Schluessel;
                    if (schl == "Auslandsreiseversicherung")
                    {
                        BT_AuslandsreiseversicherungInfo.FuelleBiPro(efi.WertText(), KrankenProdukt(GetKind(getKunde(), _anStelle)));
                    }
                }
            }
        }

        /// <summary>
        /// Handles four entry fields in turn: the PTS value goes to tariff class 6, and PTF values
        /// 3, 2 and 1 go to classes 5, 4 and 3. A field counts only when it has a number and
        /// WirdGesetzt is true. A positive amount creates the tariff if missing, or else overwrites
        /// its Pflegetagegeld amount. The caps then run on the collected values.
        /// </summary>
        protected void SetzeUndBegrenzePflegetagegelder(IEnumerable<BT_ErfassungsfeldInfo> _efi, BT_Partner _person)
        {
            // pts1 to pts3 hold PTF classes 3 to 5, and pts4 holds PTS class 6. A field that is
            // absent or not set leaves its value at 0, so it adds nothing to the sums checked
            // below.
            var pts1 = 0;
            var pts2 = 0;
            var pts3 = 0;
            var pts4 = 0;

            var produkt = HoleKrankenProdukt(_person.PartnerID, null);

            // The dictionary is created lazily and gets a false entry per partner ID the first
            // time that partner is seen; this method only ever sets the entry to true.
            if(m_ptsGeaendert == null)
                m_ptsGeaendert = new Dictionary<String, bool>();

            if (!m_ptsGeaendert.ContainsKey(_person.PartnerID))
                m_ptsGeaendert.Add(_person.PartnerID, false);

            // Materialises the sequence once, so the four FirstOrDefault lookups don't enumerate
            // the source repeatedly.
            var liste = _efi as IList<BT_ErfassungsfeldInfo> ?? _efi.ToList();

            var pflegevollte = liste.FirstOrDefault(_x => _x.Schluessel == "PflegeTagegeldPTSWert");
            if (pflegevollte != null && pflegevollte.WertZahl().HasValue && pflegevollte.WirdGesetzt())
            {
                // An explicit zero is remembered for this partner, even though a zero neither
                // creates nor updates the class 6 tariff below.
                if (pflegevollte.WertZahl() == 0)
                    m_ptsGeaendert[_person.PartnerID] = true;

                pts4 = pflegevollte.WertZahl() ?? 0;

                // With pts4 equal to 0, neither branch runs, so an existing class 6 tariff keeps
                // its previous amount.
                if (produkt.HoleTarif(BT_Tarif.KV_TARIFE.PflegetagegeldKlasse6) == null && pts4 > 0)
                {
                    var tarif = Neuer_Tarif(BT_Tarif.KV_TARIFE.PflegetagegeldKlasse6 ,pts4);
                    produkt.Elementarprodukt.Add(tarif);
                }
                else if (pts4 > 0)
                {
                    var tarif = produkt.HoleTarif(BT_Tarif.KV_TARIFE.PflegetagegeldKlasse6);
                    // Only the entry whose ArtID is Pflegetagegeld is changed; if the tariff has
                    // no such entry, the new amount is not stored.
                    var vol = tarif.VersicherungssummeOderLeistung.FirstOrDefault(_vol => _vol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld);
                    if (vol != null)
                        vol.Wert = pts4;
                }
            }
            // Classes 5, 4 and 3 follow the same create-or-update pattern as class 6 above.
            var pflege5 = liste.FirstOrDefault(_x => _x.Schluessel == "PflegeTagegeldPTFWert3");
            if (pflege5 != null && pflege5.WertZahl().HasValue && pflege5.WirdGesetzt())
            {
                pts3 = pflege5.WertZahl() ?? 0;
                if (produkt.HoleTarif(BT_Tarif.KV_TARIFE.PflegetagegeldKlasse5) == null && pts3 > 0)
                {
                    var tarif = Neuer_Tarif(BT_Tarif.KV_TARIFE.PflegetagegeldKlasse5, pts3);
                    produkt.Elementarprodukt.Add(tarif);
                }
                else if (pts3 > 0)
                {
                    var tarif = produkt.HoleTarif(BT_Tarif.KV_TARIFE.PflegetagegeldKlasse5);
                    var vol = tarif.VersicherungssummeOderLeistung.FirstOrDefault(_vol => _vol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld);
                    if (vol != null)
                        vol.Wert = pts3;
                }
            }
            var pflege4 = liste.FirstOrDefault(_x => _x.Schluessel == "PflegeTagegeldPTFWert2");
            if (pflege4 != null && pflege4.WertZahl().HasValue && pflege4.WirdGesetzt())
            {
                pts2 = pflege4.WertZahl() ?? 0;
                if (produkt.HoleTarif(BT_Tarif.KV_TARIFE.PflegetagegeldKlasse4) == null && pts2 > 0)
                {
                    var tarif = Neuer_Tarif(BT_Tarif.KV_TARIFE.PflegetagegeldKlasse4, pts2);
                    produkt.Elementarprodukt.Add(tarif);
                }
                else if (pts2 > 0)
                {
                    var tarif = produkt.HoleTarif(BT_Tarif.KV_TARIFE.PflegetagegeldKlasse4);
                    var vol = tarif.VersicherungssummeOderLeistung.FirstOrDefault(_vol => _vol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld);
                    if (vol != null)
                        vol.Wert = pts2;
                }
            }
            var pflege3 = liste.FirstOrDefault(_x => _x.Schluessel == "PflegeTagegeldPTFWert1");
            if (pflege3 != null && pflege3.WertZahl().HasValue && pflege3.WirdGesetzt())
            {
                pts1 = pflege3.WertZahl() ?? 0;
                if (produkt.HoleTarif(BT_Tarif.KV_TARIFE.PflegetagegeldKlasse3) == null && pts1 > 0)
                {
                    var tarif = Neuer_Tarif(BT_Tarif.KV_TARIFE.PflegetagegeldKlasse3, pts1);
                    produkt.Elementarprodukt.Add(tarif);
                }
                else if (pts1 > 0)
                {
                    var tarif = produkt.HoleTarif(BT_Tarif.KV_TARIFE.PflegetagegeldKlasse3);
                    var vol = tarif.VersicherungssummeOderLeistung.FirstOrDefault(_vol => _vol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld);
                    if (vol != null)
                        vol.Wert = pts1;
                }
            }
            // The PTF classes share one limit and are trimmed in the order class 3, class 4, class
            // 5. With a limit of 100 and inputs 60, 50 and 30, pts1 stays 60, pts2 becomes 40 and
            // pts3 becomes 0, and each trimmed amount is written back to its tariff. A tariff
            // trimmed to 0 stays in the product.
            if (pts1 > BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS)
            {
                pts1 = BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS;
                var tarif = produkt.HoleTarif(BT_Tarif.KV_TARIFE.PflegetagegeldKlasse3);
                var vol = tarif.VersicherungssummeOderLeistung.FirstOrDefault(_vol => _vol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld);
                if (vol != null)
                    vol.Wert = pts1;
                // Each cap overwrites m_fehler with the same formatted warning, so several caps in
                // one call still leave just one message.
                m_fehler = BT_ErfassungsfeldFabrik.InfoWarnung(String.Format(KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuHoch, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS));
            }

            if (pts1 + pts2 > BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS)
            {
                var tarif = produkt.HoleTarif(BT_Tarif.KV_TARIFE.PflegetagegeldKlasse4);
                // pts1 has already been capped at the limit, so the remaining room for class 4 is
                // at least zero.
                pts2 = BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS - pts1;
                var vol = tarif.VersicherungssummeOderLeistung.FirstOrDefault(_vol => _vol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld);
                if (vol != null)
                    vol.Wert = pts2;
                m_fehler = BT_ErfassungsfeldFabrik.InfoWarnung(String.Format(KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuHoch, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS));
            }

            if (pts1 + pts2 + pts3 > BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS)
            {
                var tarif = produkt.HoleTarif(BT_Tarif.KV_TARIFE.PflegetagegeldKlasse5);
                pts3 = BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS - pts1 - pts2;
                var vol = tarif.VersicherungssummeOderLeistung.FirstOrDefault(_vol => _vol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld);
                if (vol != null)
                    vol.Wert = pts3;
                m_fehler = BT_ErfassungsfeldFabrik.InfoWarnung(String.Format(KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuHoch, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS));
            }

            // PTS is first capped on its own at the shared single limit, then below the combined
            // limit of PTF plus PTS.
            if (pts4 > BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS)
            {
                pts4 = BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS;
                var tarif = produkt.HoleTarif(BT_Tarif.KV_TARIFE.PflegetagegeldKlasse6);
                var vol = tarif.VersicherungssummeOderLeistung.FirstOrDefault(_vol => _vol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld);
                if (vol != null)
                    vol.Wert = pts4;
                m_fehler = BT_ErfassungsfeldFabrik.InfoWarnung(String.Format(KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuHoch, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS));
            }

            if (pts1 + pts2 + pts3 + pts4 > BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS)
            {
                var tarif = produkt.HoleTarif(BT_Tarif.KV_TARIFE.PflegetagegeldKlasse6);
                // The overflow of the combined total is taken only from PTS. With PTF amounts
                // totalling 100, PTS at 80 and a combined limit of 150, the total is 180, so pts4
                // becomes 150 - 100 = 50.
                pts4 = BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS - pts1 - pts2 - pts3;
                var vol = tarif.VersicherungssummeOderLeistung.FirstOrDefault(_vol => _vol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld);
                if (vol != null)
                    vol.Wert = pts4;
                m_fehler = BT_ErfassungsfeldFabrik.InfoWarnung(String.Format(KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuHoch, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS));
            }
        }


        /// <summary>
        /// Each of the tariffs TS1 to TS4 is checked with its own fixed argument to TSxVersbar,
        /// together with whether the product is a full insurance. A tariff that is present but
        /// rejected is removed; a missing tariff is left as it is.
        /// </summary>
        protected void LoescheNichtErlaubteTS(BT_KrankenProdukt _produkt, BT_Berufkriterien _berufkriterien)
        {
            if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.TS1) && !_berufkriterien.TSxVersbar(2, _produkt.IstVollversicherung()))
            {
                _produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.TS1, false);
            }
            if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.TS2) && !_berufkriterien.TSxVersbar(3, _produkt.IstVollversicherung()))
            {
                _produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.TS2, false);
            }
            if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.TS3) && !_berufkriterien.TSxVersbar(4, _produkt.IstVollversicherung()))
            {
                _produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.TS3, false);
            }
            if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.TS4) && !_berufkriterien.TSxVersbar(6, _produkt.IstVollversicherung()))
            {
                _produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.TS4, false);
            }
        }

        /// <summary>
        /// Each top-level group is routed by its key. "Produkt" and "AngebotAngebotPlus" share one
        /// handler, and "Antrag" and "Abschluss" are both written through a new BT_BLAntragOF bound
        /// to TAA. Groups with any other key are ignored.
        /// </summary>
        public virtual void SetWert(List<BT_ErfassungsfeldInfo> _liste)
        {
            try
            {
                foreach (BT_ErfassungsfeldInfo efi in _liste)
                    switch (efi.Schluessel)
                    {
                        case "Allgemein":
                            SetEinstellungErfassungsfelder(efi.KindInfos);
                            break;
                        case "Personen":
                            SetPersonenErfassungsfelder(efi.KindInfos);
                        break;
                    case "Produkt":
                    case "AngebotAngebotPlus":
                        SetProduktErfassungsfelder(efi.KindInfos);
                        break;
                    case "Ausgabe":
                    SetWertAngebot(efi, TAA);
                    break;
                case "Antrag":
                    new BT_BLAntragOF { Daten = TAA }.SetWertAllgAntragsdaten(efi.KindInfos);
                    break;
                case "Abschluss":
                    new BT_BLAntragOF { Daten = TAA }.SetWertAllgAntragsdaten(efi.KindInfos);
                    break;
            }
            }
            catch (Exception)
            {
                // A bare throw passes the exception on with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// SetWert calls this for the "Allgemein" group; the base version does nothing, so derived
        /// classes override it to apply those settings.
        /// </summary>
        public virtual void SetEinstellungErfassungsfelder(List<BT_ErfassungsfeldInfo> _liste)
        {
        }

        /// <summary>
        /// SetWert calls this for the "Produkt" and "AngebotAngebotPlus" groups; the base version
        /// does nothing.
        /// </summary>
        public virtual void SetProduktErfassungsfelder(List<BT_ErfassungsfeldInfo> _efis)
        {
        }

        /// <summary>
        /// The list always starts with the start module group; the debug button group is appended
        /// only when GetDebugButtonsFuerAngebotsseite returns one.
        /// </summary>
        public virtual List<BT_ErfassungsfeldInfo> GetVersicherungsschutzErfassungsfelder(bool pruefen = false)
        {
            var mg = new List<BT_ErfassungsfeldInfo>();

            var efi = BT_BasisOF.GetStartModulGruppe();

            mg.Add(efi);

            var erfassungsfeldInfo = GetDebugButtonsFuerAngebotsseite();
            
            if (erfassungsfeldInfo != null)
                mg.Add(erfassungsfeldInfo);

            return mg;
        }

        /// <summary>
        /// These explicit interface members forward to the BT_Kranken implementations, so callers
        /// going through IBT_Oberflaechensteuerung get the base class behaviour.
        /// </summary>
        void IBT_Oberflaechensteuerung.SetzeAnwendungsart(BT_ST_Herkunft _herkunft)
        {
            base.SetzeAnwendungsart(_herkunft);
        }

        void IBT_Oberflaechensteuerung.SetzeDirektlink(bool? _direktlink)
        {
            base.SetzeDirektlink(_direktlink);
        }

        void IBT_Oberflaechensteuerung.SetzeCloudErgaenzung(bool? _cloudergaenzung)
        {
            base.SetzeCloudErgaenzung(_cloudergaenzung);
        }

        String IBT_Oberflaechensteuerung.DownloadFolder()
        {
            return base.DownloadFolder();
        }
    }
}
