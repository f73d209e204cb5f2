using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// State-subsidy data.
    /// </summary>
    public interface IBT_ZulagenDatenErweiterung
    {
        /// <summary>
        /// AVWL flag as named.
        /// </summary>
        [DataMember]
        bool? AVWL { get; set; }

        [DataMember]
        bool? VereinfachteGesundheitsfragenGewuenscht { get; set; }

        [DataMember]
        bool? ZulagePartnerBeruecksichtigen { get; set; }

        [DataMember]
        bool? PartnerIstUnmittelbarFoerderberechtigt { get; set; }

        [DataMember]
        bool? DauerantragGewuenscht { get; set; }

        [DataMember]
        bool? DauerantragLiegtVor { get; set; }

        /// <summary>
        /// Subsidies reduced.
        /// </summary>
        [DataMember]
        bool? ZulagenGekuerzt { get; set; }

        [DataMember]
        BT_ST_Finanzierungsform? Finanzierungsform { get; set; }

        [DataMember]
        bool? ZulagenAktionKinderdatenVorhanden { get; set; }

        /// <summary>
        /// Year of increase.
        /// </summary>
        [DataMember]
        int? Erhoehungsjahr { get; set; }

        /// <summary>
        /// Flag, das besagt dass der Kunde die notwendige Zuzahlbetrag festlegen will,
        /// bevor irgendetwas beantragt wird oder versichert wird. Der Eigenbeitrag kann
        /// dann für ein Jahr bestimmt werden. (Default ist bisher, dass erst ab zweitem 
        /// Versicherungsjahr Eigenbeiträge möglich sind.
        /// </summary>
        [DataMember]
        bool? ZuzahlungZuVersicherungsbeginn { get; set; }

        /// <summary>
        /// Subsidies granted per year.
        /// </summary>
        [DataMember]
        BT_List<BT_ZulagenGewaehrt> ZulagenGewaehrt { get; set; }
    }
}
