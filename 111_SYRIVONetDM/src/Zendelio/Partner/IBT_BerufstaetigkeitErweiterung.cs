/*
 * Declares the employment details an implementing type exposes, as independent get/set properties
 * with no behaviour. Most values are nullable, so null means "not answered" rather than false,
 * zero or an enum's first member. Strings carry free text, and two BT_Besoldungsdaten references
 * complete the set. Date properties carry a _DateTime suffix and are nullable System.DateTime.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using SYRIVO.Net.DM;
    using System;
    
    
    public interface IBT_BerufstaetigkeitErweiterung
    {

         System.Nullable<BT_ST_Arbeitsrecht> Arbeitsrecht {get; set;}
        
         string Berufeklausel {get; set;}
        
         System.Nullable<System.DateTime> BerufSeit_DateTime {get; set;}
        
         /// <summary>
         /// Nullable so that null, not Brandenburg_BB at int 0, means no state was given.
         /// </summary>
         System.Nullable<BT_ST_Bundesland> Bundesland {get; set;}
        
         System.Nullable<bool> FreiwilligeGRV {get; set;}
        
         System.Nullable<bool> PsvPflichtig {get; set;}
        
         System.Nullable<bool> SozVersBefreit {get; set;}
        
         /// <summary>
         /// StellungImBetrieb and StellungImBetriebSeit_DateTime are set separately, and this
         /// interface does not tie one to the other.
         /// </summary>
         System.Nullable<BT_ST_StellungImBetrieb> StellungImBetrieb {get; set;}
        
         System.Nullable<System.DateTime> StellungImBetriebSeit_DateTime {get; set;}
        
         System.Nullable<bool> VUMitarbeiter {get; set;}
        
         System.Nullable<BT_ST_Berufsstatus> Berufsstatus {get; set;}
        
         string SonstigeBranche {get; set;}
        
         string ErlernterBeruf {get; set;}
        
         System.Nullable<bool> Gewerbeanmeldung {get; set;}
        
         System.Nullable<System.DateTime> GewerbeanmeldungSeit_DateTime {get; set;}
        
        /// <summary>
        /// Frage zum Betriebsschutz.
        /// </summary>
         System.Nullable<bool> WeiterfuehrungDesBetriebsBeiBU {get; set;}
        
        /// <summary>
        /// Anteil der eigenen Geschäftsräume.
        /// </summary>
         System.Nullable<decimal> AnteilGeschaeftsraeume {get; set;}
        
         string KVBeruf {get; set;}
        
         string Personalnummer {get; set;}
        
         string KVBerufsschluessel {get; set;}
        
         /// <summary>
         /// ImBueroTaetig is a decimal, while Buerotaetigkeit further down holds an enum code. Both
         /// exist side by side, and this interface derives neither from the other.
         /// </summary>
         System.Nullable<decimal> ImBueroTaetig {get; set;}
        
         System.Nullable<System.DateTime> Betriebsaustritt_DateTime {get; set;}
        
         System.Nullable<bool> InElternzeitJN {get; set;}

         System.Nullable<bool> ArbeitsunfaehigkeitLaengerAlsLohnfortzahlung { get; set; }
        
         /// <summary>
         /// Null means no training was given; a plain 0 would instead read as Meisterpruefung_01.
         /// </summary>
         System.Nullable<BT_ST_BeruflicheAusbildung> BeruflicheAusbildung {get; set;}
        
        /// <summary>
        /// Buerotaetigkeit
        /// </summary>
         System.Nullable<BT_ST_Buerotaetigkeit> Buerotaetigkeit {get; set;}
        
         System.Nullable<BT_ST_Leitungsfunktion> Leitungsfunktion {get; set;}

         System.Nullable<bool> BerufsstandBefristet { get; set; }

         string BerufsstandSonstiges { get; set; }

         string BeschreibungTaetigkeit { get; set; }

         BT_Besoldungsdaten BesoldungsdatenImAlter { get; set; }
        
         BT_Besoldungsdaten Besoldungsdaten { get; set; }
    }
}
