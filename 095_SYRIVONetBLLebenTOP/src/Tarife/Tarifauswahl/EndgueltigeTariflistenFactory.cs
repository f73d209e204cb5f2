/*
 * Turns the filtered dictionary of tariff designations and attributes into the list of tariff
 * objects the caller works with. The static ErzeugeListe creates an instance holding the Vorgaben
 * and the dictionary, then walks the dictionary and maps each key to a tariff class. Keys the
 * switch does not know produce null and are left out, so the list can be shorter than the
 * dictionary or even empty. The list follows the order in which the dictionary enumerates its
 * entries.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.LebenTOP.Tarife.Basis;
using SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Tarifauswahl
{
    /// <summary>
    /// Baut die Übergabeliste zusammen, die dem Rest des Tools übergeben wird.
    /// </summary>
    internal class EndgueltigeTariflistenFactory
    {
        #region Attribute

        private readonly Vorgaben _vorgabe;

        /// <summary>
        /// This dictionary is keyed by tariff designation, and each value carries the product
        /// attributes, the further attributes and the product group for that tariff.
        /// </summary>
        private readonly Dictionary<string, Basis.Attribute> _tarifeAlsStringMitAttributen;

        #endregion

        #region Konstruktor

        private EndgueltigeTariflistenFactory(Vorgaben vorgabe,
            Dictionary<string, Basis.Attribute> tarifeAlsStringMitAttributen)
        {
            _tarifeAlsStringMitAttributen = tarifeAlsStringMitAttributen;
            _vorgabe = vorgabe;
        }

        #endregion

        #region Getter

        private Vorgaben Vorgabe
        {
            get { return _vorgabe; }
        }

        private Dictionary<string, Basis.Attribute> TarifeAlsStringMitAttributen
        {
            get { return _tarifeAlsStringMitAttributen; }
        }

        #endregion

        #region public Methoden

        public static List<ITarif> ErzeugeListe(Vorgaben vorgabe,
            Dictionary<string, Basis.Attribute> tarifeAlsStringMitAttributen)
        {
            var factory = new EndgueltigeTariflistenFactory(vorgabe, tarifeAlsStringMitAttributen);
            return factory.ErstelleListe();
        }

        #endregion

        #region private Methoden

        private List<ITarif> ErstelleListe()
        {
            var tariflisteZuRuecklieferung = new List<ITarif>();

            foreach (var tarifAlsStringMitAttributen in TarifeAlsStringMitAttributen)
            {
                // InstanziiereTarif is called without stufe, so KonvKapital and KonzeptRente are
                // always built with stage 0 here.
                var tarif = InstanziiereTarif(tarifAlsStringMitAttributen.Key, tarifAlsStringMitAttributen.Value);
                if (tarif != null)
                {
                    tariflisteZuRuecklieferung.Add(tarif);         
                }
            }

            return tariflisteZuRuecklieferung;
        }

        private ITarif InstanziiereTarif(string tarifBezeichnung, Basis.Attribute attribute, int stufe = 0)
        {
            ITarif rueckgabe = null;

            // Matching is exact and case-sensitive, so a key must equal one of the labels,
            // including any trailing E added for single premium, or no tariff is created.
            switch (tarifBezeichnung)
            {
                case "NR2901V":
                case "NR2901BIV":
                case "NR2901VE":
                case "NR2901BIVE":
                case "NR2901": //Neue GRV-Rente klassisch
                case "NBR2901": //NBR 2901 ist der BPV Tarif
                case "NBR2901BIV":
                case "NR2901E": // Neue GRV-Rente - klassisch - Einmalbeitrag
                case "NBR2901E": // NBR 2901 - Einmalbeitrag
                case "NR2951":
                case "NR2951V":
                case "NR2903":
                case "NR2904":
                case "NBR2904": //BPV Tarif
                    rueckgabe = new KonvRente(tarifBezeichnung, Vorgabe, attribute);
                    break;
                case "NIR2901V":
                case "NIR2901BIV":
                case "NIR2901VE":
                case "NIR2901BIVE":
                    // These NIR designations map to FondsRente, the same class as the NFR group
                    // further down, so TarifKomboRechner gives them the second recalculation as
                    // well.
                    rueckgabe = new FondsRente(tarifBezeichnung, Vorgabe, attribute);
                    break;
                case "NR2905":
                case "NR2905E":
                case "NR2906":
                    rueckgabe = new Hinterbliebenen(tarifBezeichnung, Vorgabe, attribute);
                    break;
                case "N2949":
                    // N2949 is the only designation built as KonvKapital, and no case here creates
                    // KonzeptKapital.
                    rueckgabe = new KonvKapital(tarifBezeichnung, Vorgabe, attribute, stufe);
                    break;
                case "N2901":
                case "NB2901": //BPV Risiko 
                    rueckgabe = new Risiko(tarifBezeichnung, Vorgabe, attribute);
                    break;
                case "NFR2970VS":
                case "NFR2970VSE":
                case "NFR2910":
                case "NFR2910E":
                case "NBFR2910S":
                case "NBFR2910":
                    rueckgabe = new FondsRente(tarifBezeichnung, Vorgabe, attribute);
                    break;
                case "NR2961V":
                case "NR2961BIV":
                case "NR2961VE":
                case "NR2961BIVE":
                case "NR2961DV":
                case "NR2961":
                case "NR2961E":


                    // All NR2961 variants share KonzeptRente, which receives the method's stufe
                    // argument.
                    rueckgabe = new KonzeptRente(tarifBezeichnung, Vorgabe, attribute, stufe);
                    break;
                case "SBU2900C":
                case "BSBU2900C":
                case "SBU2900DC":
                    rueckgabe = new Invaliden(tarifBezeichnung, Vorgabe, attribute);
                    break;
            }
            // The result is null for any unmatched designation, and ErstelleListe drops it.
            return rueckgabe;
        }

        #endregion
    }
}
