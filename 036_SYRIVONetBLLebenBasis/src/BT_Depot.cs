using System;
using System.Collections.Generic;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Fondsdepot der Lebensversicherung: eine Zeile der Depotübersicht (Fondsdepots-Tabelle) mit
    /// den Fonds, die zu diesem Depot gehören.
    /// </summary>
    public class BT_Depot
    {
        /// <summary>Depotnummer (Schlüssel der Depotübersicht).</summary>
        public int Depotnummer { get; set; }

        /// <summary>Bezeichnung des Depots aus der Depotübersicht.</summary>
        public string Bezeichnung { get; set; }

        /// <summary>Anzeigename für Auswahllisten; leer, wenn die Bezeichnung angezeigt wird.</summary>
        public string Anzeigename { get; set; }

        /// <summary>Lifecycle-Depot (Ablaufmanagement über die Laufzeit).</summary>
        public bool LifecycleJN { get; set; }

        /// <summary>Depot mit automatischem Ablaufmanagement (AAA).</summary>
        public bool AaaJN { get; set; }

        /// <summary>Depot mit Rebalancing.</summary>
        public bool RebalancingJN { get; set; }

        /// <summary>Vermögensverwaltendes Depot nach Markowitz.</summary>
        public bool MarkowitzJN { get; set; }

        /// <summary>Anzahl der Fonds im Depot.</summary>
        public int Fondsanzahl { get; set; }

        /// <summary>Einführungsdatum des Depots.</summary>
        public DateTime Einfuehrung { get; set; }

        /// <summary>Individuelles Depot (Kennzeichen "i").</summary>
        public bool IndividuellJN { get; set; }

        /// <summary>Exklusiv-Depot.</summary>
        public bool ExklusivJN { get; set; }

        /// <summary>Vermittler, für den ein individuelles Depot angelegt ist.</summary>
        public string Vermittler { get; set; }

        /// <summary>Volatilität des Depots in %.</summary>
        public decimal Volatilitaet { get; set; }

        /// <summary>Risikoklasse des Depots.</summary>
        public int DepotRisikoklasse { get; set; }

        /// <summary>Anlageschwerpunkt des Depots.</summary>
        public string Depotanlageschwerpunkt { get; set; }

        /// <summary>Beschreibender Text zum Depot.</summary>
        public string Depottext { get; set; }

        /// <summary>Die Fonds des Depots.</summary>
        public List<BT_Fonds> ListeFondsImDepot { get; } = new List<BT_Fonds>();
    }
}
