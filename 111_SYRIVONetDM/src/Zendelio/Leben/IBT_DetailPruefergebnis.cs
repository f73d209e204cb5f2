/*
 * One detail line of a risk check result, listed by IBT_Pruefergebnis under both
 * DetailPruefergebnis and Zusammenfassung. It has a ProduktID and a result kind, plus optional
 * links to the form result, Arztbericht, Kondition, BetroffenePerson, Weiterleitung and Nachfrage.
 */
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Basis;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_DetailPruefergebnis
    {
        //
        // Attribute
        //
        [DataMember]
        string ProduktID { get; set; }

        [DataMember]
        BT_ST_ArtPruefergebnis? TarifergebnisArtID { get; set; }

        //
        // Assoziationen
        // 
        BT_FormularPruefergebnis Formular { get; set; }

        BT_Arztbericht Arztbericht { get; set; }

        SYRIVO.Net.DM.Bipro.Tarifierung.BT_Kondition Kondition { get; set; }

        BT_BetroffenePerson BetroffenePerson { get; set; }

        BT_Weiterleitung Weiterleitung { get; set; }

        BT_Nachfrage Nachfrage { get; set; }
    }
}
