/*
 * Holds the shared, mutable state of one tariff during optimisation. This covers the Vorgaben and
 * the BT_Leben being filled, tariff settings such as Attribute and Tarifgeneration, and Temp
 * values that change during a run, such as the surplus use that TarifRechner stores per loop and
 * Tarifbelegung reads.
 */
using System;
using SYRIVO.Net.BL.LebenTOP.Hilfsklassen;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;
using SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Basis
{
    /// <summary>
    /// Container-Eigenschafts-Klasse, die Werte, die bei der Arrangierung von Tarifen nützlich sind
    /// </summary>
    internal class Tarifproperties
    {
        public string Bezeichnung { get; set; }

        public BT_Leben Leben { get; set; }

        public Attribute Attribute { get; set; }

        /// <summary>
        /// Each read builds a new Begrenzungen from the current Leben and Vorgabe; the setter
        /// discards the value.
        /// </summary>
        public Begrenzungen Begrenzungen
        {
            get { return new Begrenzungen(Leben, Vorgabe); }
            set { }
        }

        public Vorgabe.Vorgaben Vorgabe { get; set; }

        public Promillesaetze Promillesaetze { get; set; }

        public EinschlussProzentZvs ProzentZvs { get; set; }

        public BT_AuswahlEintrag<string> TempUeberschussVerwendung { get; set; }

        public TopErgebnisse TempErgebnisse;

        public decimal TempVersicherungssumme { get; set; }

        public BT_VorgabeBerechnung VorgabeBerechnung { get; set; }

        public BT_ST_Szenario Szenario;

        public string ObjectIdHv { get; set; }

        public BT_EnumTarifgenerationErweitert Tarifgeneration { get; set; }
    }
}
