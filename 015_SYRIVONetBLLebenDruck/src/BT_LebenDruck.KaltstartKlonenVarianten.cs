/*
 * Builds print blocks and text variables for a life insurance offer. One method fills the block
 * for the policyholder as insured person from a person record and the stock-action data. Two
 * static helpers turn prior secondary insurances into grant years and a stock-extract date. The
 * liefereVariable methods pick fixed texts from the _aktion flags. Every block is appended to the
 * shared m_variantenListe, so the order of calls sets the order of blocks in the report.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using System.Resources;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global;
using BL = SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Sach;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Klasse für das Drucken eines Leben-Angebotes
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Kaltstart_Klonen_Varianten

        #region Klonen: BT000_549A002

        /// <summary>
        /// Adds block 0_549A002 as report variant 20 with name, title, address, sex checkboxes,
        /// birth date, phone and occupation, and links it to the given footer block. vn may be
        /// null, in which case every text field stays empty, but _aktDaten is dereferenced directly
        /// and must be set.
        /// </summary>
        private void AusgebenBausteinVNistVP(
                BT_Person vn,
                BT_DruckInfo fuss,
                BT_BestandsaktionDaten _aktDaten)
        {
            List<BT_DruckVarWert> varWerte = new List<BT_DruckVarWert>();
            // An empty or whitespace value gives an empty variable that keeps its form field with
            // a fixed width and a VDB_ field name, so the printed form can still be filled in by
            // hand. A present value is printed as plain text.
            varWerte.Add(string.IsNullOrWhiteSpace(vn == null ? null : vn.Name) ? new BT_DruckVarWert("Nachname", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "VDB_NachnameVP" } : new BT_DruckVarWert("Nachname", vn == null ? null : vn.Name));
            varWerte.Add(string.IsNullOrWhiteSpace(vn == null ? null : vn.Vorname) ? new BT_DruckVarWert("Vorname", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "VDB_VornameVP" } : new BT_DruckVarWert("Vorname", vn == null ? null : vn.Vorname));
            // Title gets width 240, half the 480 used for the name and phone fields; street, place
            // and occupation use 1330.
            varWerte.Add(string.IsNullOrWhiteSpace(vn == null ? null : vn.Titel) ? new BT_DruckVarWert("Titel", string.Empty) { FeldBreite = 240, FormularfeldBleiben = true, FeldName = "VDB_TitelVP" } : new BT_DruckVarWert("Titel", vn == null ? null : vn.Titel));
            varWerte.Add(string.IsNullOrWhiteSpace(vn == null ? null : vn.StrasseMitHausnummer()) ? new BT_DruckVarWert("Strasse", string.Empty) { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "VDB_StrasseVP" } : new BT_DruckVarWert("Strasse", vn == null ? null : vn.StrasseMitHausnummer()));
            varWerte.Add(string.IsNullOrWhiteSpace(vn == null ? null : vn.LKZ_PLZMitOrt()) ? new BT_DruckVarWert("Ort", string.Empty) { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "VDB_OrtVP" } : new BT_DruckVarWert("Ort", vn == null ? null : vn.LKZ_PLZMitOrt()));
            // M is reused for both checkboxes: 1 ticks the box and 0 leaves it clear, so a missing
            // or other sex leaves both boxes clear.
            int? M = null;
            if (vn != null && vn.Geschlecht != null && vn.Geschlecht == BT_ST_Geschlecht.Maennlich_1)
            {
                M = 1;
            }
            varWerte.Add(new BT_DruckVarWert("Mann", M ?? 0) { Checkbox = true });
            // Without this reset a male person would also tick the Frau box, because M would still
            // be 1.
            M = null;
            if (vn != null && vn.Geschlecht != null && vn.Geschlecht == BT_ST_Geschlecht.Weiblich_2)
            {
                M = 1;
            }
            varWerte.Add(new BT_DruckVarWert("Frau", M ?? 0) { Checkbox = true });
            // The birth date prints as dd.MM.yyyy, e.g. 03.07.1980. Unlike the text fields, a
            // missing date keeps no form field.
            varWerte.Add(new BT_DruckVarWert("GebDat", vn == null || vn.Geburtsdatum_DateTime == null ? string.Empty : vn.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            varWerte.Add(string.IsNullOrWhiteSpace(vn == null ? null : vn.Telefon()) ? new BT_DruckVarWert("Telefon1", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "VDB_Telefon1VP" } : new BT_DruckVarWert("Telefon1", vn == null ? null : vn.Telefon()));

            // The occupation is taken from the interface data of the stock action, not from vn.
            BT_Berufstaetigkeit _Beruf = _aktDaten.BerufstaetigkeitVersichertePersonAusUebergabeschnittstelle;

            varWerte.Add(_Beruf == null || string.IsNullOrWhiteSpace(_Beruf.Beruf) ? new BT_DruckVarWert("Beruf", string.Empty) { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "VDB_BerufVP" } : new BT_DruckVarWert("Beruf", _Beruf.Beruf));

            m_variantenListe.Add(new BT_DruckInfo("0_549A002", varWerte)
            {
                VariantenNrInReport = 20,
                Abstand = BT_BausteinAbstand.VGRoll,
                FussBaustein = fuss
            });
        }
        #endregion

        /// <summary>
        /// Ermittelt die beiden frühesten Jahre, in denen für die angegebenen Nebenversicherungen Zulagen gewährt wurden.
        /// </summary>
        /// <param name="nebenVersicherungen"></param>
        /// <returns></returns>
        private static string BezugsjahreZulagengewährung(IEnumerable<BT_VorNebenVersicherung> nebenVersicherungen)
        {
            // A set collapses years that several prior insurances report twice, so a duplicate
            // year is listed only once.
            HashSet<int> zulagenjahre = new HashSet<int>();
            if (nebenVersicherungen != null)
            {
                foreach (BT_VorNebenVersicherung n in nebenVersicherungen.Where(n => n != null))
                {
                    // A throwaway application is created only to reach the life products of each
                    // prior insurance's sales product through GetLebenProdukte.
                    BT_Antrag Antrag = new BT_Antrag();
                    Antrag.Verkaufsprodukt = n.Verkaufsprodukt;
                    // Nimm von dem (ausschließlich) 1. ZulagenrentenProdukt die Zulagedaten, sofern vorhanden
                    BT_Produkt prod = Antrag.GetLebenProdukte().Where(p => p.GetHauptVersicherung() != null).FirstOrDefault();
                    // Only a main insurance of type BT_ZulagenRente contributes years; any other
                    // type casts to null and that insurance is skipped.
                    BT_ZulagenRente zulRente = ((prod != null ? prod.GetHauptVersicherung() : null) as BT_ZulagenRente);
                    BT_ZulagenDaten zulagenDaten = (zulRente != null ? zulRente.ZulagenDaten : null);
                    if (zulagenDaten != null)
                    {
                        foreach (BT_ZulagenGewaehrt zg in zulagenDaten.ZulagenGewaehrt.Where(zg => zg != null && zg.Jahr.HasValue))
                        {
                            zulagenjahre.Add(zg.Jahr.Value);
                        }
                    }
                }
            }

            // Years are sorted ascending and at most two are kept. For example, grants in 2015,
            // 2012 and 2018 give "2012, 2015". With no years the result is an empty string, not
            // null.
            StringBuilder result = new StringBuilder();
            // verwende nur die ersten beiden Werte
            foreach (int jahr in zulagenjahre.ToList().OrderBy(zj => zj).Take(2))
            {
                if (result.Length > 0) { result.Append(", "); }
                result.Append(jahr);
            }

            return result.ToString();
        }

        /// <summary>
        /// Aktualität der Gesundheitsfragen: Bestandsauszugsdatum (Gesundheitsfragen aus den Bestandsdaten übernehmen!)
        /// </summary>
        /// <param name="nebenVersicherungen"></param>
        /// <returns></returns>
        private static string BestandsdatenStand(IEnumerable<BT_VorNebenVersicherung> nebenVersicherungen)
        {
            // wenn vorhanden, das Bestandsaktionsdatum von einem beliebigen NVG-Vorbestand nehmen, denn auch diesem ist zugleich die oben gelistete Zulagengewährung zu entnehmen
            if (nebenVersicherungen != null)
            {
                // Returns on the first non-null entry that has a stock-extract date, in list
                // order, formatted as dd.MM.yyyy. It returns null when the list is null or no
                // entry has a date.
                foreach (BT_VorNebenVersicherung vor in nebenVersicherungen.Where(vor=> vor != null && vor.BestandsauszugDatum_DateTime != null))
                {
                    return vor.BestandsauszugDatum_DateTime.Value.ToString("dd.MM.yyyy");
                }
            }

            return null;
        }




        /// <summary>
        /// The result depends only on the flags: any of 202, 206, 110 or 210 gives the prefix,
        /// otherwise an empty string.
        /// </summary>
        public string liefereVariableBT000_100_XZ1(BT_Produkt _prod)
        {
            BT_BestandsaktionDaten v_aktion = base.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault();
            if (_aktion202 || _aktion206 || _aktion110 || _aktion210)
            {
                return "Aktions-";
            }
            return "";
        }

        public string liefereVariableBT000_100_XZ2(BT_Produkt _prod)
        {
            // Uses the last BestandsaktionDaten entry in the additional business-process data. If
            // there is no such entry or it has no business number, the result is empty.
            BT_BestandsaktionDaten v_aktion = base.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault();
            if (v_aktion != null && v_aktion.FachlicheNummer != null)
            {
                return "Aktion-Nr.: " + v_aktion.FachlicheNummer;
            }
            return "";
        }

        public string liefereVariableBT000_549_Z0(BT_Produkt _prod)
        {
            // Flag 208 is checked before 104, so with both set the result is Modul C. Without
            // action data the result is empty even when a flag is set.
            BT_BestandsaktionDaten v_aktion = base.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault();
            if (v_aktion != null && _aktion208)
            {
                return "Modul C";
            }
            if (v_aktion != null && _aktion104)
            {
                return "Modul A";
            }
            return "";
        }

        public string liefereVariableBT000_549_Z1(BT_Produkt _prod)
        {
            // The checks run in a fixed order and the first match wins. For example, with flags
            // 104 and 301 both set, the text for 104 is returned. Without action data or a
            // matching flag the result is empty.
            BT_BestandsaktionDaten v_aktion = base.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault();
            if (v_aktion != null)
            {
                if (_aktion201 || _aktion204)
                {
                    return "MUSTERVERSICHERUNG BasisRente mit BUZ";
                }
                if (_aktion202 || _aktion206)
                {
                    return "MUSTERVERSICHERUNG Riesteroptimierung (inkl. BUZ)";
                }
                if (_aktion104 || _aktion208)
                {
                    return "4 Risiken - 1 Lösung";
                }
                if (_aktion103)
                {
                    return "Pflegerenten-Versicherung und Pflege-Tagegeldversicherung";
                }
				if (_aktion301)
				{
					return "Zuzahlung zur MUSTERVERSICHERUNG BasisRente";
				}
				if (_aktion302)
				{
					return "Zulagenoptimierung";
				}
            }
            return "";
        }


        #endregion


        /// <summary>
        /// Appends, in order: the logos, group 0_A999a (variant 20000) with the insured's name and
        /// birth date, the fixed health questions, and group 0_A999b (variant 20001). Both groups
        /// use the BT_Leben_G.elmevex template.
        /// </summary>
        public void ausfuellhilfeZentator()
        {
            // Logos anhängen
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler, false, false, false, false);

            // BT000_A999a / BT000_A999b: Für Zentator-Datei: Versichertendaten aus Fußbaustein + VV-Gesundsheitsfragen
            BT_DruckInfoGruppen gruppe = new BT_DruckInfoGruppen("0_A999a") { VariantenNrInReport = 20000, ZusatzInfo = BT_BausteinZusatzInfo.ZentatorVNdaten, ElmevexName = "BT_Leben_G.elmevex" };
            List<BT_DruckVarWert> werte = new List<BT_DruckVarWert>();
            werte.Add(new BT_DruckVarWert("VNName", insuredPerson.NamensString(true)));
            // insuredPerson must have a birth date, since Value is read without a check.
            werte.Add(new BT_DruckVarWert("Gebdat", insuredPerson.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            gruppe.VariablenListe = werte;
            m_variantenListe.Add(gruppe);

            // The health questions receive the health tariff with ID TG6. This is null when there
            // is no health product or it holds no such tariff.
            BT_Tarif krankenProd = null;
            if (TAA.GetKrankenProdukt() != null)
            {
                krankenProd = 
                    (from v_Tarif in TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>()
                     where v_Tarif.TarifID == "TG6"
                     select v_Tarif).FirstOrDefault<BT_Tarif>();
            }

            // The health questions are added between the two Zentator groups, so they land after
            // the insured's data group and before the contract data group.
            LiefereFesteGesundheitsfragen(_hvProd, _todProd, null, krankenProd, "AFH");


            // gruppe is reused for the second group, which gets no variable list of its own; its
            // ZusatzInfo marks it as the contract-data group.
            gruppe = new BT_DruckInfoGruppen("0_A999b") { VariantenNrInReport = 20001, ZusatzInfo = BT_BausteinZusatzInfo.ZentatorVVdaten, ElmevexName = "BT_Leben_G.elmevex" };
            m_variantenListe.Add(gruppe);
        }
    }
}
