/*
 * Search result element that also records its group's ID, label and count.
 */
using System;

namespace SYRIVO.Net.Global.Suche
{
    public class BT_GruppiertesSuchergebniselement : BT_Suchergebniselement
    {
        public int GruppenID { get; set; }
        public String GruppenBezeichnung { get; set; }
        public int GruppenAnzahl { get; set; }
    }
}
