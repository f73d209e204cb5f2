/*
 * Data holders for a customer calculator frame. They carry headings, instructions given as a list
 * of work steps, and the workflow steps in list order with their button captions.
 */
using System.Collections.Generic;

namespace SYRIVO.Net.BL.Basis
{
    public class RahmenKundenrechner
    {
        public string Ueberschrift { get; set; }
        public string DetailUeberschrift { get; set; }
        public Anleitung Anleitung { get; set; }
        public List<WorkFlowSchrittDaten> Workflow { get; set; } 
    }

    public class WorkFlowSchrittDaten
    {
        public BT_Enumerationen.BT_WorkFlowSchritt WorkFlowSchritt { get; set; }
        public string EfiName { get; set; }
        public string DisplayName { get; set; }
        public bool IstVoreinstellungsSeite { get; set; }
        public string WeiterButton { get; set; }
        public string ZurueckButton { get; set; }
        /// <summary>
        /// Each step starts with default captions for the forward and back buttons, which callers
        /// may overwrite per step.
        /// </summary>
        public WorkFlowSchrittDaten()
        {
            WeiterButton = "weiter";
            ZurueckButton = "zurück";
        }
    }
    public class Anleitung
    {
        public string Ueberschrift { get; set; }
        public List<string> Arbeitsschritte { get; set; } 
    }
}
