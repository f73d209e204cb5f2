/*
 * Converts each tariff's attribute string into an Attribute object and narrows the set to tariffs
 * that carry every attribute chosen in the Vorgaben. ErzeugeListe builds an instance, runs
 * ErstelleListe and returns the resulting dictionary. ErstelleListe must fill the dictionary
 * first, because the two filter steps only remove entries. Each selected product attribute, and
 * then each selected further attribute, replaces the dictionary with a filtered copy, so a tariff
 * survives only if it matches all of them. A null or empty selection list leaves its step without
 * effect.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenTOP.Tarife.Basis;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Tarifauswahl
{
    /// <summary>
    /// Ausgehend von der Liste der vorselektierten Produktbeschreibungen als String,
    /// werden diese in Attribute gesplittet, entsprechend des eingegebenen Kriterienkatalogs gefiltert
    /// und anschließend in die Übergabeklassen der jeweiligen Tarifinstanzen umgewandelt. 
    /// Die Tarifinstanzen werden wiederum in Liste verpackt.
    /// </summary>
    internal class TariflisteMitAttributenFactory
    {
        #region Attribute & Konstruktor

        private readonly Vorgaben _vorgabe;

        private readonly AttributFactory _attributFactory;

        private readonly Dictionary<string, string> _tarifeMitAttributenAlsString;

        private TariflisteMitAttributenFactory(Vorgaben vorgabe, Dictionary<string, string> tarifeMitAttributenAlsString)
        {
            // The dictionary starts empty and is filled by BestueckeTarifeMitAttributen, and the
            // filter methods replace it with new dictionaries rather than changing it in place.
            TarifeAlsStringMitAttributen = new Dictionary<string, Basis.Attribute>();

            _vorgabe = vorgabe;
            _tarifeMitAttributenAlsString = tarifeMitAttributenAlsString;
            // AttributFactory receives the whole string dictionary, and its entries are later
            // requested by key alone.
            _attributFactory = new AttributFactory(tarifeMitAttributenAlsString);
        }

        #endregion

        #region Property

        //Eigenschaften

        /// <summary>
        /// Liste von Tarifen und deren Attributen
        /// </summary>
        // ReSharper disable ConvertToAutoProperty
        private Dictionary<string, Basis.Attribute> TarifeAlsStringMitAttributen
        {
            get;
            set;
        }
        // ReSharper restore ConvertToAutoProperty

        private Vorgaben Vorgabe
        {
            get { return _vorgabe; }
        }

        private AttributFactory AttributFactory
        {
            get { return _attributFactory; }
        }

        private Dictionary<string, string> TarifeMitAttributenAlsString
        {
            get { return _tarifeMitAttributenAlsString; }
        }

        #endregion

        #region public Methoden

        public static Dictionary<string, Basis.Attribute> ErzeugeListe(Vorgaben vorgabe,
            Dictionary<string, string> tarifeMitAttributenAlsString)
        {
            var neueFactory = new TariflisteMitAttributenFactory(vorgabe, tarifeMitAttributenAlsString);
            neueFactory.ErstelleListe();

            return neueFactory.TarifeAlsStringMitAttributen;
        }

        #endregion

        #region private Methoden

        /// <summary>
        /// Erstellt die gewünschte Liste aus Tarifen mit ihren Produktattributen.
        /// </summary>
        private void ErstelleListe()
        {
            BestueckeTarifeMitAttributen();

            SchneideMitVorgabeProduktattribute();

            SchneideMitVorgabeWeitereAttribute();
        }

        /// <summary>
        /// Produktattribute sind nach BIPRO festgeschrieben.
        /// Weitere Attribute sind NVGen - spezifisch.
        /// </summary>
        private void BestueckeTarifeMitAttributen()
        {
            foreach (var tarifMitAttributenAlsString in TarifeMitAttributenAlsString)
            {
                var attributeAlsKlasse = AttributFactory.GetAttributeAlsKlasse(tarifMitAttributenAlsString.Key);
                TarifeAlsStringMitAttributen.Add(tarifMitAttributenAlsString.Key, attributeAlsKlasse);
            }
        }

        private void SchneideMitVorgabeProduktattribute()
        {
            if (Vorgabe.Daten.Tarifauswahl.Produktattribute == null)
            {
                return;
            }

            foreach (var attribut in Vorgabe.Daten.Tarifauswahl.Produktattribute)
            {
                // Reassigning after each attribute makes the filters cumulative, so selecting two
                // product attributes keeps only tariffs whose ProduktAttribute contain both.
                TarifeAlsStringMitAttributen = TarifeAlsStringMitAttributen.
                    Where(keyValuePair => keyValuePair.Value.ProduktAttribute.Contains(attribut)).
                    ToDictionary(keyValuePair => keyValuePair.Key, keyValuePair => keyValuePair.Value);
            }
        }

        private void SchneideMitVorgabeWeitereAttribute()
        {
            if (Vorgabe.Daten.Tarifauswahl.WeitereProduktattribute == null)
            {
                return;
            }

            foreach (var weitereAttribut in Vorgabe.Daten.Tarifauswahl.WeitereProduktattribute)
            {
                // BUZ is special-cased: a tariff also passes when its product attributes include
                // PflegeRisikoversicherung, even if BUZ is missing from its further attributes.
                if (weitereAttribut == BT_ST_WeiteresProduktAttribut.BUZ)
                {
                    TarifeAlsStringMitAttributen = TarifeAlsStringMitAttributen.
                        Where(keyValuePair => keyValuePair.Value.WeitereAttribute.Contains(weitereAttribut)
                            ||
                            keyValuePair.Value.ProduktAttribute.
                                Contains(DM.Bipro.Datentypen.BT_ST_Produktattribut.PflegeRisikoversicherung)).
                        ToDictionary(keyValuePair => keyValuePair.Key, keyValuePair => keyValuePair.Value);
                }
                else
                {
                    // Every other further attribute must appear in WeitereAttribute, and as above
                    // each pass narrows the result of the previous one.
                    TarifeAlsStringMitAttributen = TarifeAlsStringMitAttributen.
                        Where(keyValuePair => keyValuePair.Value.WeitereAttribute.Contains(weitereAttribut)).
                        ToDictionary(keyValuePair => keyValuePair.Key, keyValuePair => keyValuePair.Value);
                }
            }
        }

        #endregion
    }
}
