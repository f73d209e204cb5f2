/*
 * Derives surplus rates for supplementary insurances and manages the preset that governs how a
 * work-capacity supplement is calculated. BT_UeberschuesseNeuZVS picks a fixed rate table in its
 * constructor from the tariff prefix, then lets the model letter adjust VAUES and ZUES_E.
 * BT_VorgabeArtZvsInfo keeps three fixed preset descriptors and looks them up by their fields, by
 * display text, or by reading a product's stored preset. FuelleBipro writes a chosen descriptor
 * back into the product, and VorgabeListeLebenZulagenRenteBUZ offers the descriptors as selection
 * entries whose text round-trips through Create(string).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Holds one set of surplus rates, all filled during construction; properties a table does not
    /// assign keep their default of 0.
    /// </summary>
    public class BT_UeberschuesseNeuZVS
    {
        public string Beginn  { get; set; }
        public string Ende { get; set; }
        public double RechnungsZins { get; set; }
        public double ZUES_E { get; set; }
        public double ZUES_L { get; set; }
        public double LUES { get; set; }
        public double SBUES { get; set; }
        public double SBUES_E { get; set; }
        public double BRS { get; set; }
        public double VAUES { get; set; }

        /// <summary>
        /// Prefix order matters: "SH" is tested first, and "UB"/"UR" come before the plain "B"/"R"
        /// test, so a tariff such as "UR…" gets the accident/risk table rather than the
        /// work-capacity table.
        /// </summary>
        public BT_UeberschuesseNeuZVS(string _werk, string _tarif, Int32 _tarifart, Int32 _generation, char _modell, bool _gruppePlusJN=false)
        { 
            // Privat
            Boolean privat = false;
            // A work identifier containing "NB" sets this flag, which is passed on as the _beamter
            // argument and selects the lower VAUES/ZUES rates.
            if (_werk.Contains("NB"))
            {
                privat = true;
            }


            // Schutzhelden 
            if (_tarif.StartsWith("SH"))
            {
                uebSaetze_SH(_generation, _modell);
            }
            // Unfall/Risiko
            else if (_tarif.StartsWith("UB") || _tarif.StartsWith("UR"))
            {
                uebSaetze_UBuz(_generation, _modell);
            }
            // Berufsunfähigkeit
            else if (_tarif.StartsWith("B") || _tarif.StartsWith("R"))
            {
                // Berufsunfähigkeitsrente
                uebSaetze_BUZ(_werk, _generation, _tarifart, privat, _modell, _gruppePlusJN);
            }
            else
            {
                // Unknown tariff prefixes get empty dates and zero rates; RechnungsZins is not
                // assigned here and stays 0.
                Beginn = "";
                Ende = "";
                ZUES_E = 0.00;
                ZUES_L = 0.00;
                LUES = 0.00;
                SBUES = 0.00;
                SBUES_E = 0.00;
                BRS = 0.00;
                VAUES = 0.00;
            }
        }

        private void uebSaetze_BUZ(string _werk, int _generation, int _tarifart, bool _beamter, char _modell, bool _gruppePlusJN = false)
        {
            // The calculation interest rate of 0.9 is the base that both model adjustments below
            // subtract from or scale.
            RechnungsZins = 0.9;            
            
            if (_beamter == true)
            {
                Beginn = "2017";
                VAUES = 1.75;
                ZUES_E = 0.85;
                ZUES_L = 0.95;
                LUES = 32.00;
                BRS = 47.00;
            }
            else
            {
                Beginn = "2017";
                VAUES = 2.75;
                ZUES_E = 1.85;
                ZUES_L = 1.95;
                LUES = 32.00;
                BRS = 47.00;
            }

            // Modell M Loss Ratio
            if (_modell == 'M')
            {
                // Model M resets VAUES to the same value as the table above, so ZUES_E becomes the
                // spread over the interest rate: 2.75 − 0.9 = 1.85, or 1.75 − 0.9 = 0.85 for the
                // "NB" case, matching the table values.
                if (_beamter == true)
                    VAUES = 1.75;
                else
                    VAUES = 2.75;

                if (ZUES_E != 0.00)
                    ZUES_E = VAUES - this.RechnungsZins;
            }

            // Modell V ROC
            else if (_modell == 'V')
            {
                // Model V ties VAUES to the interest rate: 0.9 × 1.67 = 1.503, rounded to 1.50,
                // giving ZUES_E = 1.50 − 0.9 ≈ 0.60 in double arithmetic, whatever the "NB" flag.
                VAUES = Math.Round(this.RechnungsZins * 1.67, 2);

                if (ZUES_E != 0.00)
                    this.ZUES_E = VAUES - this.RechnungsZins;
            }
        }

        /// <summary>
        /// Unlike the other tables this one sets no ZUES_L or BRS, so both stay 0, and LUES is 20
        /// instead of 32.
        /// </summary>
        private void uebSaetze_SH(int _generation, char _modell)
        {
            Beginn = "2017";
            RechnungsZins = 0.9;
            VAUES = 2.75;
            ZUES_E = 1.85;
            LUES = 20.00;

            // Modell M Loss Ratio
            if (_modell == 'M')
            {
                VAUES = 2.75;

                if (ZUES_E != 0.00)
                    ZUES_E = VAUES - this.RechnungsZins;
            }

            // Modell V ROC
            else if (_modell == 'V')
            {
                VAUES = Math.Round(this.RechnungsZins * 1.67, 2);

                if (ZUES_E != 0.00)
                    this.ZUES_E = VAUES - this.RechnungsZins;
            }
        }

        /// <summary>
        /// With model V, ZUES_E is derived from VAUES as in the other tables. VAUES becomes 1.50
        /// and ZUES_E becomes 0.60.
        /// </summary>
        private void uebSaetze_UBuz(int _generation, char _modell)
        {
            Beginn = "2017";
            RechnungsZins = 0.9;
            VAUES = 2.75;
            ZUES_E = 1.85;
            ZUES_L = 1.95;
            BRS = 47.00;
            LUES = 32.00;

            if (_modell == 'M')
            {
                // With model M only VAUES is restated here; ZUES_E keeps its table value of 1.85
                // and is not recomputed.
                VAUES = 2.75;                
            }
            else if (_modell == 'V')
            {
                VAUES = Math.Round(this.RechnungsZins * 1.67, 2);

                if (ZUES_E != 0.00)
                    this.ZUES_E = VAUES - this.RechnungsZins;
                
            }         
        }
    }


    /// <summary>
    /// Each descriptor pairs a display text with a calculation kind, a context and an optional
    /// payout frequency; lookups match on those fields, never on object identity.
    /// </summary>
    public class BT_VorgabeArtZvsInfo : BT_InfoBasis
    {
        public BT_EnumVorgabeBerechnungBasis VorgabeArt { get; set; }
        public BT_EnumVorgabeBerechnungKontextBasis VorgabeKontext { get; set; }
        public BT_ST_Zahlungsweise? Auszahlungsweise { get; set; }

        private BT_VorgabeArtZvsInfo(string _text, BT_EnumVorgabeBerechnungBasis _vorgabeArt, BT_EnumVorgabeBerechnungKontextBasis _vorgabeKontext, BT_ST_Zahlungsweise? _auszahlungsweise) : base(_text)
        {
            VorgabeArt = _vorgabeArt;
            VorgabeKontext = _vorgabeKontext;
            Auszahlungsweise = _auszahlungsweise;
        }

        #region statische Infos

        /// <summary>
        /// Each getter builds a new instance, so two reads are not reference-equal.
        /// </summary>
        public static BT_VorgabeArtZvsInfo Beitragsfinanzierung
        {
            get
            {
                return new BT_VorgabeArtZvsInfo("Beitragsfinanzierung", BT_EnumVorgabeBerechnungErweitert.Beitragsfinanzierung, BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung, null);
            }
        }
        public static BT_VorgabeArtZvsInfo MaxGesamtBeitrag
        {
            get
            {
                return new BT_VorgabeArtZvsInfo("max. 20% des Gesamtbeitrags", BT_EnumVorgabeBerechnungErweitert.MaximaleRente, BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung, null);
            }
        }
        /// <summary>
        /// Only this descriptor carries a payout frequency (monthly), so it can be matched only
        /// when the product supplies that frequency.
        /// </summary>
        public static BT_VorgabeArtZvsInfo BuzRente
        {
            get
            {
                return new BT_VorgabeArtZvsInfo("monatliche BU-Rente", BT_EnumVorgabeBerechnungBasis.GarantierteRente, BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung, BT_ST_Zahlungsweise.Monatlich_8);
            }
        }

        private static IEnumerable<BT_VorgabeArtZvsInfo> alleVorgabeArtInfos
        {
            get { return new List<BT_VorgabeArtZvsInfo>() { Beitragsfinanzierung, MaxGesamtBeitrag, BuzRente }; }
        }

        /// <summary>
        /// Auszahlungsweise must match exactly, and null matches only null; with no match the
        /// result is null.
        /// </summary>
        public static BT_VorgabeArtZvsInfo Create(BT_EnumVorgabeBerechnungBasis _vorgabeArt, BT_EnumVorgabeBerechnungKontextBasis _vorgabeKontext, BT_ST_Zahlungsweise? _auszahlungsweise)
        {
            return
                alleVorgabeArtInfos.Where(
                    _info =>
                        _info.VorgabeArt == _vorgabeArt && _info.VorgabeKontext == _vorgabeKontext &&
                        _info.Auszahlungsweise == _auszahlungsweise).FirstOrDefault();
        }

        /// <summary>
        /// Inverse of GetAuswahleintrag: the selection key is the descriptor text, so an unknown or
        /// changed text yields null.
        /// </summary>
        public static BT_VorgabeArtZvsInfo Create(string _text)
        {
            return alleVorgabeArtInfos.Where(_info => _info.Text == _text).FirstOrDefault();
        }

        public static BT_VorgabeArtZvsInfo Create(BT_Produkt _lebenProdukt)
        {
            // Only the last stored preset is read, and it must be in the work-capacity context or
            // the result is null.
            BT_VorgabeBerechnung vorgabe = _lebenProdukt.VorgabeBerechnung.LastOrDefault();
            if (vorgabe == null)
                return null;

            if (vorgabe.Kontext != BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung)
                return null;

            if (vorgabe.IstVorgabeArtInVsoL())
            {
                // When the preset kind is stored as a sum-or-benefit entry, the payout frequency
                // comes from the first matching entry of the first work-capacity supplement; if
                // any step finds nothing, lookup falls back to a null frequency.
                BT_EnumVersicherungssummeOderLeistungBasis vsol = vorgabe.GetEnumListeVsoLArt().FirstOrDefault();
                if (vsol == null)
                    return Create(vorgabe.ArtID, vorgabe.Kontext, null);

                BT_ArbeitskraftAbsicherung zv = _lebenProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung().FirstOrDefault();
                if (zv != null)
                {
                    BT_VersicherungssummeOderLeistung vsolObjekt = zv.GetVersicherungssummeOderLeistungObjekte(vsol).FirstOrDefault();
                    if (vsolObjekt != null)
                    {
                        return Create(vorgabe.ArtID, vorgabe.Kontext, vsolObjekt.Auszahlungsweise);
                    }
                }
            }
            return Create(vorgabe.ArtID, vorgabe.Kontext, null);
        }

        /// <summary>
        /// Null product: nothing happens. Null descriptor: all supplement presets are deleted, so
        /// an unknown text passed to the public overload clears the product.
        /// </summary>
        private static void FuelleBipro(BT_VorgabeArtZvsInfo _vorgabeArtInfo, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return;

            if (_vorgabeArtInfo == null)
            {
                _lebenProdukt.LoescheVorgabeberechnungenZvs();
            }

            if (_vorgabeArtInfo == null)
                return;

            // Reuses the first preset in the work-capacity context; otherwise it adds one with a
            // fresh GUID as ReferenzAufObjektID, which also becomes the ObjektID of any
            // sum-or-benefit entry created below.
            BT_VorgabeBerechnung vorgabeBerechnung = _lebenProdukt.VorgabeBerechnung.Where(_vorgabe => _vorgabe.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung).FirstOrDefault();
            string vorgabeBerechnungID = null;

            if (vorgabeBerechnung == null)
            {
                vorgabeBerechnungID = Guid.NewGuid().ToString();
                vorgabeBerechnung = new BT_VorgabeBerechnung() { ReferenzAufObjektID = vorgabeBerechnungID };
                _lebenProdukt.VorgabeBerechnung.Add(vorgabeBerechnung);
            }
            else
                vorgabeBerechnungID = vorgabeBerechnung.ReferenzAufObjektID;

            vorgabeBerechnung.ArtID = _vorgabeArtInfo.VorgabeArt;
            vorgabeBerechnung.Kontext = _vorgabeArtInfo.VorgabeKontext;

            if (vorgabeBerechnung.IstVorgabeArtInVsoL())
            {
                BT_ArbeitskraftAbsicherung zv = _lebenProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung().FirstOrDefault();
                // Without a work-capacity supplement the preset keeps its new kind and context but
                // no payout frequency is written anywhere.
                if (zv == null)
                    return;

                BT_EnumVersicherungssummeOderLeistungBasis vsol = vorgabeBerechnung.GetEnumListeVsoLArt().FirstOrDefault();
                List<BT_VersicherungssummeOderLeistung> vOderListe = zv.GetVersicherungssummeOderLeistungObjekte(vsol);
                if (vOderListe != null && vOderListe.Count > 0)
                {
                    // Every existing entry of that kind receives the descriptor's frequency,
                    // including null for descriptors without one.
                    foreach (BT_VersicherungssummeOderLeistung v in vOderListe)
                    {
                        v.Auszahlungsweise = _vorgabeArtInfo.Auszahlungsweise;
                    }
                }
                else
                {
                    // Single() throws unless the preset kind maps to exactly one sum-or-benefit
                    // kind.
                    BT_VersicherungssummeOderLeistung v = new BT_VersicherungssummeOderLeistung() { ArtID = vorgabeBerechnung.GetEnumListeVsoLArt().Single(), Auszahlungsweise = _vorgabeArtInfo.Auszahlungsweise, ObjektID = vorgabeBerechnungID };
                    zv.VersicherungssummeOderLeistung.Add(v);
                }

            }
        }

        public static void FuelleBipro(string _vorgabeArt, BT_Produkt _lebenProdukt)
        {
            // A blank or whitespace selection clears the presets instead of looking up a
            // descriptor.
            if (string.IsNullOrWhiteSpace(_vorgabeArt))
            {
                _lebenProdukt.LoescheVorgabeberechnungenZvs();
                return;
            }
            var info = Create(_vorgabeArt);
            FuelleBipro(info, _lebenProdukt);
        }

        public static List<BT_AuswahlEintrag<string>> VorgabeListeLebenZulagenRenteBUZ(BT_Produkt _lebenProdukt)
        {
            List<BT_AuswahlEintrag<string>> vorgabeListe = new List<BT_AuswahlEintrag<string>>();

            // The premium-financing option is always offered first; when simple health questions
            // are requested it is the only option.
            vorgabeListe.Add(BT_VorgabeArtZvsInfo.Beitragsfinanzierung.GetAuswahleintrag());
            if (_lebenProdukt != null && _lebenProdukt.GetEinfacheGesundheitsfragenGewuenscht())
                return vorgabeListe;

            vorgabeListe.Add(BT_VorgabeArtZvsInfo.MaxGesamtBeitrag.GetAuswahleintrag());
            vorgabeListe.Add(BT_VorgabeArtZvsInfo.BuzRente.GetAuswahleintrag());
            return vorgabeListe;
        }

        private BT_AuswahlEintrag<string> GetAuswahleintrag()
        {
            // Text serves as both key and display value, so the chosen key can be passed straight
            // to Create(string) or FuelleBipro.
            return new BT_AuswahlEintrag<string>(this.Text, this.Text);
        }

        public static string VorgabeArtText(BT_Produkt _lebenProdukt)
        {
            // Returns the display text of the descriptor matching the product's stored preset, or
            // null when no descriptor matches.
            var info = Create(_lebenProdukt);
            if (info != null)
                return info.Text;

            return null;
        }

        #endregion
    }
}
