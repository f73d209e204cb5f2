/*
 * Extends a Geschaeftsvorgang with document choice, encryption flags, version info and extra data;
 * the flags are Nullable<bool>, so null stays distinct from false.
 */
using System;
using SYRIVO.Net.DM.Basis;
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_GeschaeftsvorgangErweiterung
    {
        Nullable<bool> Test { get; set; }
        
        /// <summary>
        /// Dokumentenauswahl, DokumentenauswahlAbschluss, DokumentenauswahlBeratung and
        /// DokumentenauswahlAntrag are four separate strings; setting one does not fill the others.
        /// </summary>
        String Dokumentenauswahl { get; set; }
        
        Nullable<bool> BeratungsbogenJN { get; set; }
        
        String Modulname { get; set; }
        
        String Revision { get; set; }
        
        String DokumentenauswahlAbschluss { get; set; }
        
        String PdfSchluessel1 { get; set; }
        
        String PdfSchluessel2 { get; set; }
        
        Nullable<bool> RechercheberichtJN { get; set; }
        
        String Upgrade { get; set; }
        
        Nullable<bool> StandardtextVerwenden { get; set; }
        
        String Vorabanfrage { get; set; }
        
        String DokumentenauswahlBeratung { get; set; }
        
        String DokumentenauswahlAntrag { get; set; }
        
        Nullable<bool> AngebotVerschluesseln { get; set; }
        
        Nullable<bool> AntragsdatenSendenJN { get; set; }
        
        Nullable<bool> ZusatzFormulareVerschluesseln { get; set; }
        
        String SeltenoUser { get; set; }
        
        String SeltenoSessionId { get; set; }
        
        String SeltenoDocId { get; set; }

        BT_List<String> UnterschriftenIDs { get; set; }
        
        /// <summary>
        /// WeitereGeVoArt takes a BT_ST_WeitereGeVoArt, which serializes either as a numeric code
        /// or as a name.
        /// </summary>
        Nullable<BT_ST_WeitereGeVoArt> WeitereGeVoArt { get; set; }

        BT_List<BT_ZusaetzlicheGeschaeftsvorgangDaten> ZusaetzlicheGeschaeftsvorgangDaten { get; set; }

        /// <summary>
        /// BTVersion carries the BT_InfoVersion record whose Herkunft says where the request came
        /// from.
        /// </summary>
        BT_InfoVersion BTVersion { get; set; }
    }
}
