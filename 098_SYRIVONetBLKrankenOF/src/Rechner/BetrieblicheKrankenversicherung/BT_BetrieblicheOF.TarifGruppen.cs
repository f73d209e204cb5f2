/*
 * Builds the input-field tree for the company health-insurance form and holds the form state that
 * is backed by the firm object. It builds one table row of tariff checkboxes per financing number,
 * plus an optional "Sonstige Tarife" container of one-row tables. In most of those rows a tariff
 * checkbox sits beside a rate field that is hidden while the box is unticked. Every builder reads
 * the health products of the first sales product in TAA and binds its fields through
 * GetWertProduktObj/SetWertProduktObj. The properties track the employee count, the mini-jobber
 * flag, the branch and special branch (kept consistent by their top-level term), and the premium
 * mode, which is either "CSV" or "EAG".
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.KrankenBasis.BetrieblicheKv;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.BetrieblicheKrankenversicherung
{
    public sealed partial class BT_BetrieblicheOF : BT_KrankenOF
    {
        /// <summary>
        /// Adds one checkbox per tariff code to a row whose key and label are both
        /// "zeile{zeilenIndex}_F{aktFinanzNum}", so index 2 with financing 1 gives "zeile2_F1".
        /// Each checkbox gets its own financing number from the tariff name, and only the TAR_OE
        /// box is marked mandatory.
        /// </summary>
        private BT_ErfassungsfeldInfo ErzeugeTabellenzeile(int zeilenIndex,
            IEnumerable<BT_Tarif.KV_TARIFE> tarifKuerzel, BT_KrankenProdukt produkt, int aktFinanzNum)
        {
            var zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile" + zeilenIndex + "_F" + aktFinanzNum,
            "zeile" + zeilenIndex + "_F" + aktFinanzNum);
            zeile.Typ = BT_Typ.Tabelle;
            foreach (var tarif in tarifKuerzel)
            {
                int finanznum = GetFinanzierungNum4Tarif(tarif.ToString());
                // The checkbox is built from every BT_KrankenProdukt of the first sales product,
                // so First() throws if TAA.Verkaufsprodukt is empty.
                var cb = BetrieblicheTarifCheckbox.TarifCheckBox(TAA.Verkaufsprodukt.First().Produkt.OfType<BT_KrankenProdukt>().ToList(), tarif, finanznum, aktFinanzNum, TAA.Finanzierung);
                if (tarif == BT_Tarif.KV_TARIFE.TAR_OE)
                    cb.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                cb.AddTo(zeile, produkt, GetWertProduktObj, SetWertProduktObj, false);
            }
            return zeile;
        }

        /// <summary>
        /// Adds nothing when there is no current user, when the user lacks the KV_BisAlter70Erlaubt
        /// right, or when the premium mode is "EAG". Reading Beitragsberechnung can itself set the
        /// mode. The children are appended in the order TA6, KHT, PTF, PTS, ZEP80, and the
        /// container joins gruppe only once it is filled.
        /// </summary>
        private void GruppeSonstigeTarif(BT_ErfassungsfeldInfo gruppe, BT_KrankenProdukt produkt, int aktFinanzNum)
        {
            if (AktuellerBenutzer == null || !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_BisAlter70Erlaubt))
                return;
            if (Beitragsberechnung == "EAG")
                return;
            BT_ErfassungsfeldInfo container = BT_ErfassungsfeldFabrik.InfoOberpunkt("SonstigeTarife_F" + aktFinanzNum, "Sonstige Tarife");
            GruppeTA6(container, produkt, aktFinanzNum);
            GruppeKht(container, produkt, aktFinanzNum);
            GruppePtf(container, produkt, aktFinanzNum);
            GruppePts(container, produkt, aktFinanzNum);
            GruppeZep80(container, produkt, aktFinanzNum);
            gruppe.Add(container);
        }

        /// <summary>
        /// Builds a one-row table for TAR_TA6: the tariff checkbox plus a number field taken from
        /// KrankengeldAbWocheEfi, relabelled "Tagessatz", with no unit, not mandatory and
        /// UpdateNoetig off.
        /// </summary>
        private void GruppeTA6(BT_ErfassungsfeldInfo gruppe, BT_KrankenProdukt produkt, int aktFinanzNum)
        {
            var gruppen = new List<BT_ErfassungsfeldInfo>();

            const BT_Tarif.KV_TARIFE tarif = BT_Tarif.KV_TARIFE.TAR_TA6;
            int finanznum = GetFinanzierungNum4Tarif(tarif.ToString());
            var cb = BetrieblicheTarifCheckbox.TarifCheckBox(TAA.Verkaufsprodukt.First().Produkt.OfType<BT_KrankenProdukt>().ToList(), tarif, finanznum, aktFinanzNum, TAA.Finanzierung);

            var efi = BT_KrankenEfiFactory.KrankengeldAbWocheEfi;
            efi.AnzeigeText = "Tagessatz";
            efi.Einheit = "";
            efi.UpdateNoetig = false;
            efi.PflichtFeld = false;
            efi.Kennzeichen = BT_Kennzeichen.Number;

            var tabelle = ErzeugeTabelle("TA6", "TabelleTA6", new[]{ "", "" });

            var zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeileTA6_F" + aktFinanzNum, "zeileTA6_F" + aktFinanzNum);
            zeile.Typ = BT_Typ.Tabelle;
            cb.AddTo(zeile, produkt, GetWertProduktObj, SetWertProduktObj, false);
            efi.AddTo(zeile, produkt, GetWertProduktObj, SetWertProduktObj, false);
            // WertBool() != true matches both false and null, so a box that was never set also
            // hides the rate field, removes its setter and drops its mandatory flag. The field is
            // still added to the row first, so it stays in the tree.
            if (cb.WertBool() != true)
                efi.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
            tabelle.Add(zeile);

            gruppen.Add(tabelle);
            gruppe.KindInfos.AddRange(gruppen);
        }

        /// <summary>
        /// Same checkbox-plus-rate row as TA6, but for TAR_KHT, with the rate field from
        /// KrankenhausTagessatzEfi(16).
        /// </summary>
        private void GruppeKht(BT_ErfassungsfeldInfo gruppe, BT_KrankenProdukt produkt, int aktFinanzNum)
        {
            var gruppen = new List<BT_ErfassungsfeldInfo>();

            const BT_Tarif.KV_TARIFE tarif = BT_Tarif.KV_TARIFE.TAR_KHT;
            int finanznum = GetFinanzierungNum4Tarif(tarif.ToString());
            var cb = BetrieblicheTarifCheckbox.TarifCheckBox(TAA.Verkaufsprodukt.First().Produkt.OfType<BT_KrankenProdukt>().ToList(), tarif, finanznum, aktFinanzNum, TAA.Finanzierung);

            var efi = BT_KrankenEfiFactory.KrankenhausTagessatzEfi(16);
            efi.AnzeigeText = "Tagessatz";
            efi.Einheit = "";
            efi.UpdateNoetig = false;
            efi.PflichtFeld = false;
            efi.Kennzeichen = BT_Kennzeichen.Number;

            var tabelle = ErzeugeTabelle("KHT", "TabelleKht", new[]{ "", "" });

            var zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeileKHT_F" + aktFinanzNum, "zeileKHT_F" + aktFinanzNum);
            zeile.Typ = BT_Typ.Tabelle;
            cb.AddTo(zeile, produkt, GetWertProduktObj, SetWertProduktObj, false);
            efi.AddTo(zeile, produkt, GetWertProduktObj, SetWertProduktObj, false);
            if (cb.WertBool() != true)
                efi.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
            tabelle.Add(zeile);

            gruppen.Add(tabelle);
            gruppe.KindInfos.AddRange(gruppen);
        }

        /// <summary>
        /// The PTF checkbox gets its key overridden to "PtfJNCheckBox" and its label to "PTF". The
        /// rate field keeps the factory's label, unit and flags, except that it is made optional.
        /// </summary>
        private void GruppePtf(BT_ErfassungsfeldInfo gruppe, BT_KrankenProdukt produkt, int aktFinanzNum)
        {
            var gruppen = new List<BT_ErfassungsfeldInfo>();

            const BT_Tarif.KV_TARIFE tarif = BT_Tarif.KV_TARIFE.TAR_PTF;
            int finanznum = GetFinanzierungNum4Tarif(tarif.ToString());
            var cb = BetrieblicheTarifCheckbox.TarifCheckBox(TAA.Verkaufsprodukt.First().Produkt.OfType<BT_KrankenProdukt>().ToList(), tarif, finanznum, aktFinanzNum, TAA.Finanzierung);
            cb.Schluessel = "PtfJNCheckBox";
            cb.AnzeigeText = "PTF";

            var efi = BT_KrankenEfiFactory.PflegeGesamtTagessatzPTFefi;
            efi.PflichtFeld = false;

            var tabelle = ErzeugeTabelle("PTF", "TabellePtf", new[]{ "", "" });

            var zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeilePTF_F" + aktFinanzNum, "zeilePTF_F" + aktFinanzNum);
            zeile.Typ = BT_Typ.Tabelle;
            cb.AddTo(zeile, produkt, GetWertProduktObj, SetWertProduktObj, false);
            efi.AddTo(zeile, produkt, GetWertProduktObj, SetWertProduktObj, false);
            if (cb.WertBool() != true)
                efi.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
            tabelle.Add(zeile);

            gruppen.Add(tabelle);
            gruppe.KindInfos.AddRange(gruppen);
        }

        /// <summary>
        /// Same pattern as TA6 for TAR_PTS with PflegestufePTSEfi(16), but the factory's unit is
        /// left in place.
        /// </summary>
        private void GruppePts(BT_ErfassungsfeldInfo gruppe, BT_KrankenProdukt produkt, int aktFinanzNum)
        {
            var gruppen = new List<BT_ErfassungsfeldInfo>();

            const BT_Tarif.KV_TARIFE tarif = BT_Tarif.KV_TARIFE.TAR_PTS;
            int finanznum = GetFinanzierungNum4Tarif(tarif.ToString());
            var cb = BetrieblicheTarifCheckbox.TarifCheckBox(TAA.Verkaufsprodukt.First().Produkt.OfType<BT_KrankenProdukt>().ToList(), tarif, finanznum, aktFinanzNum, TAA.Finanzierung);

            var efi = BT_KrankenEfiFactory.PflegestufePTSEfi(16);
            efi.AnzeigeText = "Tagessatz";
            efi.UpdateNoetig = false;
            efi.PflichtFeld = false;
            efi.Kennzeichen = BT_Kennzeichen.Number;

            var tabelle = ErzeugeTabelle("PTS", "TabellePts", new[]{ "", "" });

            var zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeilePTS_F" + aktFinanzNum, "zeilePTS_F" + aktFinanzNum);
            zeile.Typ = BT_Typ.Tabelle;
            cb.AddTo(zeile, produkt, GetWertProduktObj, SetWertProduktObj, false);
            efi.AddTo(zeile, produkt, GetWertProduktObj, SetWertProduktObj, false);
            if (cb.WertBool() != true)
                efi.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
            tabelle.Add(zeile);

            gruppen.Add(tabelle);
            gruppe.KindInfos.AddRange(gruppen);
        }

        /// <summary>
        /// The ZEP80 row holds only the tariff checkbox, so there is no field to hide or show.
        /// </summary>
        private void GruppeZep80(BT_ErfassungsfeldInfo gruppe, BT_KrankenProdukt produkt, int aktFinanzNum)
        {
            var gruppen = new List<BT_ErfassungsfeldInfo>();

            const BT_Tarif.KV_TARIFE tarif = BT_Tarif.KV_TARIFE.TAR_ZP80;
            int finanznum = GetFinanzierungNum4Tarif(tarif.ToString());
            var cb = BetrieblicheTarifCheckbox.TarifCheckBox(TAA.Verkaufsprodukt.First().Produkt.OfType<BT_KrankenProdukt>().ToList(), tarif, finanznum, aktFinanzNum, TAA.Finanzierung);

            var tabelle = ErzeugeTabelle("ZEP80", "TabelleZEP80", new[]{ "", "" });

            var zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeileZEP80_F" + aktFinanzNum, "zeileZEP80_F" + aktFinanzNum);
            zeile.Typ = BT_Typ.Tabelle;
            cb.AddTo(zeile, produkt, GetWertProduktObj, SetWertProduktObj, false);
            tabelle.Add(zeile);

            gruppen.Add(tabelle);
            gruppe.KindInfos.AddRange(gruppen);
        }

        private bool FehlerBeimHochladen { get; set; }
        private string MeldungBeimDateiLaden { get; set; }
        private string CsvFileName { get; set; }

        /// <summary>
        /// Returns 0 when no firm or no sales products exist. Otherwise it sums AnzahlPersonen over
        /// all person groups, and the nullable Sum skips nulls, so groups of 3, null and 5 give 8.
        /// Each read also writes the total into _firma.AnzahlMitarbeiter.
        /// </summary>
        private int AnzahlVp
        {
            get
            {
                if (_firma == null)
                    return 0;
                if (Verkaufsproduktlist == null || !Verkaufsproduktlist.Any())
                    return 0;
                var gruppen = TAA.Personengruppen.Select(gruppe => gruppe.AnzahlPersonen).Sum();
                _firma.AnzahlMitarbeiter = gruppen;
                return gruppen ?? 0;
            }
        }

        /// <summary>
        /// Needs _firma to be set. The lifted comparison null &lt;= 0 is false, so a null count
        /// falls through to the null check and also yields false; only a positive count gives true.
        /// The setter stores only 1 or 0, so any earlier count is replaced.
        /// </summary>
        private bool HatMiniJobber
        {
            get
            {
                int? anzahlGfb = _firma.AnzahlGeringfuegigBeschaeftigte;
                if (anzahlGfb <= 0)
                    return false;
                return (null != anzahlGfb);
            }
            set
            {
                _firma.AnzahlGeringfuegigBeschaeftigte = value ? 1 : 0;
            }
        }

        /// <summary>
        /// The setter does nothing without a firm. If no top branch is known yet but the firm has a
        /// special branch, _branche is first seeded from that special branch's top-level term. A
        /// new value with the same top-level term as the current branch is then ignored. A
        /// different one replaces _branche and clears the firm's special branch, because that
        /// special branch belonged to the old top-level term.
        /// </summary>
        private BT_EnumBerufsBrancheBasis Branche
        {
            get
            {
                return _branche;
            }
            set
            {
                if (_firma == null)
                    return;

                if (_branche == null && SpezielleBranche != null)
                {
                    string wert = BT_BasisOF.ErmittleOberbegriff(SpezielleBranche.Wert.ToString());
                    _branche = (BT_EnumBerufsBrancheBasis)BT_EnumBerufsBrancheBasis.GetEnumItem(wert);
                }

                if (_branche != null)
                {
                    string prevBranchWert = BT_BasisOF.ErmittleOberbegriff(_branche.Wert.ToString());
                    string currBranchWert = BT_BasisOF.ErmittleOberbegriff(value.Wert.ToString());
                    if (prevBranchWert == currBranchWert)
                        return;
                }

                _branche = value;
                if (_firma != null)
                {
                    _firma.Branche = null;
                }
            }
        }

        /// <summary>
        /// Ignores a null value or a missing firm. The special branch is stored only when no top
        /// branch is chosen yet or when its top-level term equals the current branch's term; if the
        /// current term differs from the new one, the call does nothing.
        /// </summary>
        private BT_EnumBerufsBrancheBasis SpezielleBranche
        {
            get
            {
                return _firma == null ? null : _firma.Branche;
            }
            set
            {
                if (_firma == null)
                    return;
                if (value == null)
                    return;

                string prevBranchOverWert = _branche != null ? BT_BasisOF.ErmittleOberbegriff(_branche.Wert.ToString()) : null;
                string currBranchOverWert = BT_BasisOF.ErmittleOberbegriff(value.Wert.ToString());
                if (prevBranchOverWert != null && prevBranchOverWert != currBranchOverWert)
                    return;

                _firma.Branche = value;
            }
        }

        /// <summary>
        /// A pass-through to the firm's free-text branch: without a firm reads give null and writes
        /// do nothing, and an unchanged value is not written again.
        /// </summary>
        private string SonstigeBranche
        {
            get
            {
                return _firma == null ? null : _firma.SonstigeBranche;
            }
            set
            {
                if (_firma == null)
                    return;
                if (_firma.SonstigeBranche == value)
                    return;
                _firma.SonstigeBranche = value;
            }
        }

        /// <summary>
        /// The setter ignores an unchanged value and anything other than "CSV" or "EAG". A real
        /// switch deletes the CSV persons and empties the age groups before the new mode is stored.
        /// </summary>
        private string Beitragsberechnung
        {
            set
            {
                if (_beitragsberechnung == value)
                    return;
                if (value != "CSV" && value != "EAG")
                    return;
                LoescheCsvPersonen();
                LeereAltersgruppen();
                _beitragsberechnung = value;
            }

            // A stored "CSV" or "EAG" is returned as it is. Otherwise the mode is inferred: "CSV"
            // if insured persons are found, else "EAG" if AnzahlVp is positive, which also updates
            // the employee count. The inferred value is written straight to the field, bypassing
            // the setter's clearing. If neither case applies, the old field value is returned
            // unchanged.
            get
            {
                if (_beitragsberechnung == "CSV" || _beitragsberechnung == "EAG")
                    return _beitragsberechnung;
                List<BT_Person> personenCsv = BetrieblicheErweiterungen.GetBkvVersichertePersonen(Verkaufsproduktlist, PartnerListe, TAA);
                if (personenCsv.Any())
                    _beitragsberechnung = "CSV";
                if (!personenCsv.Any() && AnzahlVp > 0)
                    _beitragsberechnung = "EAG";
                return _beitragsberechnung;
            }
        }

    }
}
