/*
 * Translates codes from check results and question data into this class's own values. Two
 * string-to-enum tables turn a weight into a check-result kind, one coarse and one internal. A
 * cost-type correction rewrites certain cost-type codes depending on the tariff ID. A builder
 * joins the entries of a question address array into a slash-separated identifier string. None of
 * these methods touch shared state, so they can be called in any order.
 */
using System;
using System.Linq;

using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Basis;
using DM = SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.BL.AntragKranken.NormRisk;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.AntragKranken
{
    /// <summary>
    /// Antragsverwaltung für Krankenprodukte
    /// </summary>
    public partial class BT_BLAntragKranken : BT_BLAntrag
    {
        #region 0 Methoden / private
        #region 0.1 Methoden / Umwandlung
        /// <summary>
        /// liefert die Art des Prüfergebnisses zum Gewicht
        /// </summary>
        private BT_ST_ArtPruefergebnis liefereArtIDPruefergebnis(string _weigth)
        {

            // Weights are grouped into bands: "20" to "40" all give grundVorhanden. Any weight not
            // listed, such as "80", "110" or null, falls to keineRegel.
            switch (_weigth)
            {
                case "0":
                case "10":
                    return BT_ST_ArtPruefergebnis.bitteUeberpruefen;
                case "20":
                case "30":
                case "40":
                    return BT_ST_ArtPruefergebnis.grundVorhanden;
                case "50":
                case "60":
                case "70":
                    return BT_ST_ArtPruefergebnis.valuationRequired;
                case "100":
                    return BT_ST_ArtPruefergebnis.notAcceptable;
                default:
                    return BT_ST_ArtPruefergebnis.keineRegel;
            }


        }
        /// <summary>
        /// liefert die Art des internen Prüfergebnisses
        /// </summary>
        private BT_ST_ArtPruefergebnisIntern liefereArtIDPruefergebnisIntern(string _weigth)
        {

            // Unlike the coarse table above, each listed weight gets its own value. "110" and
            // every unlisted weight, such as "15" or null, both give notAcceptable.
            switch (_weigth)
            {
                case "0":
                    return BT_ST_ArtPruefergebnisIntern.bitteUeberpruefen;
                case "10":
                    return BT_ST_ArtPruefergebnisIntern.grundVorhanden;
                case "20":
                    return BT_ST_ArtPruefergebnisIntern.valuationRequired;
                case "30":
                    return BT_ST_ArtPruefergebnisIntern.weitereFragen;
                case "40":
                    return BT_ST_ArtPruefergebnisIntern.wichtigeFragen;
                case "50":
                    return BT_ST_ArtPruefergebnisIntern.gewicht50;
                case "60":
                    return BT_ST_ArtPruefergebnisIntern.gewicht60;
                case "65":
                    return BT_ST_ArtPruefergebnisIntern.gewicht65;
                case "70":
                    return BT_ST_ArtPruefergebnisIntern.gewicht70;
                case "80":
                    return BT_ST_ArtPruefergebnisIntern.gewicht80;
                case "90":
                    return BT_ST_ArtPruefergebnisIntern.gewicht90;
                case "100":
                    return BT_ST_ArtPruefergebnisIntern.gewicht100;
                case "110":
                    return BT_ST_ArtPruefergebnisIntern.notAcceptable;
                default:
                    return BT_ST_ArtPruefergebnisIntern.notAcceptable;
            }


        }
        /// <summary>
        /// korrigiert die Kostenart für die jeweiligen Tarife
        /// </summary>
        private string korrekturKostenart(BT_Tarif _elProdukt, string _kostenart)
        {
            // Only "PT" and "KHT_ZV" are rewritten; every other cost type is returned as given.
            if (_kostenart == "PT")
            {
                // "PTF" is tested first, so a tariff ID containing both "PTF" and "PTS" yields
                // "PTF_ZV". A "PT" whose tariff ID contains neither falls through and stays "PT".
                if (_elProdukt.TarifID.Contains("PTF"))
                {
                    return "PTF_ZV";
                }
                else if (_elProdukt.TarifID.Contains("PTS"))
                {
                    return "PTS_ZV";
                }
            }
            else if (_kostenart == "KHT_ZV")
            {
                // This mapping does not depend on the tariff.
                return "KHT";
            }
            return _kostenart;
        }
        #endregion
        #endregion

        public string ErmittleFachlicheId(QuestionsA[] _adresse)
        {
            string _id = "";
            // The last array element is always left out. With zero or one elements the loop does
            // not run and "" is returned.
            for (int i = 0; i < (_adresse.Count()-1); i++)
            {
                QuestionsA _a = _adresse[i];
                // The separator is added before the "/" check. So for entries A, "/", B and a
                // final entry, the result is "N=A//N=B". A leading "/" entry adds nothing because
                // the identifier is still empty.
                if (_id.Length > 0)
                {
                    _id += "/";
                }
                if (_a.N != "/")
                {
                    _id += "N=" + _a.N;
                    // I, Name and NameType are appended only when non-null. An empty string is
                    // still appended, for example as ",I=".
                    if (_a.I != null)
                    {
                        _id += ",I=" + _a.I;
                    }
                    if (_a.Name != null)
                    {
                        _id += ",Name=" + _a.Name;
                    }
                    if (_a.NameType != null)
                    {
                        _id += ",NameType=" + _a.NameType;
                    }
                }
            }
            return _id;
        }

    }
}
