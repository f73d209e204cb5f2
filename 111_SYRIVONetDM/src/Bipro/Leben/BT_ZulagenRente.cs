/*
 * Extends the annuity tariff BT_Rente with a BT_ZulagenDaten block and answers yes/no questions
 * about it. Each bool query first checks ZulagenDaten for null and then treats a missing value as
 * false, so callers get a definite answer without null checks of their own.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
namespace SYRIVO.Net.DM.Bipro.Leben
{
    using System;
    using System.ServiceModel;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;

    [XmlType(TypeName = "ZulagenRente", Namespace = "http://www.bipro.net/namespace/leben")]
    [Serializable]
    [DataContract]
    public class BT_ZulagenRente : BT_Rente
    {
        [XmlIgnore]
        private BT_ZulagenDaten m_ZulagenDaten;

        public bool IstVerrechnungsmodell()
        {
            if (this.ZulagenDaten != null)
            {
                bool? verrechnungsmodell = this.ZulagenDaten.Verrechnungsmodell;
                if (verrechnungsmodell.HasValue == true)
                {
                    return verrechnungsmodell.GetValueOrDefault();
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// True only when Verrechnungsmodell is explicitly false, so together with
        /// IstVerrechnungsmodell a null makes both return false and the two are not simple
        /// negations of each other. Example: true gives (true, false), false gives (false, true),
        /// null gives (false, false).
        /// </summary>
        public bool IstZulagenmodell()
        {
            if (this.ZulagenDaten != null)
            {
                bool? verrechnungsmodell = this.ZulagenDaten.Verrechnungsmodell;
                if ((verrechnungsmodell.GetValueOrDefault() == false)
                            && (verrechnungsmodell.HasValue == true))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        public bool IstPartnerUnmittelbarFoerderberechtigt()
        {
            if (this.ZulagenDaten != null)
            {
                // A missing flag is treated the same as false.
                if (this.ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt.HasValue == true)
                {
                    return this.ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt.Value;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike the bool queries, this one passes the stored value through and returns null when
        /// ZulagenDaten is missing.
        /// </summary>
        public BT_ST_Foerderungsberechtigung? GetFoerderungsberechtigung()
        {
            if (this.ZulagenDaten != null)
            {
                return this.ZulagenDaten.Foerderungsberechtigung;
            }
            return null;
        }

        public BT_ZulagenRente()
            : base()
        {
        }

        public BT_ZulagenRente(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag == true)
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Die Informationen, die für die Verrechnung benötigt werden. Dazu gehören der Ersatzberechtigte, der Förderberechtigte, ob ein Partner vorhanden ist, usw. Es werden die Informationen aus dem Verwertungsantrag übergeben.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "ZulagenDaten", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_ZulagenDaten ZulagenDaten
        {
            set
            {
                m_ZulagenDaten = value;
            }
            get
            {
                return m_ZulagenDaten;
            }
        }
        /// Initialisiert alle Felder mit Defaultwerte.
        public override void Initialize()
        {
            // Replaces BT_Rente.Initialize without calling it, so only ZulagenDaten gets a default
            // here; the BT_Rente constructor already calls Initialize, which dispatches to this
            // override, so constructing with true assigns a fresh BT_ZulagenDaten twice.
            this.ZulagenDaten = new BT_ZulagenDaten(true);
        }
    }
}
