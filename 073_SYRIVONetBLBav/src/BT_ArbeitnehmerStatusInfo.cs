/*
 * Converts an employee status between a short key, a selection entry and the three employment
 * fields of a person's Berufstaetigkeit: position, labour-law kind and social-insurance exemption.
 * Five fixed entries are gathered by Alle. The Create overloads find one entry by its key, by the
 * three field values, or by a person's fields. Liste builds the choices for a person, and
 * FuelleBipro writes a chosen key's fields back onto the person.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.BAV
{
    public class BT_ArbeitnehmerStatusInfo : BT_InfoMitSchluessel
    {
        public BT_EnumStellungImBerufBasis Stellung { get; private set; }

        public BT_ST_Arbeitsrecht? Arbeitsrecht { get; private set; }


        public bool? SvFrei { get; private set; }


        private BT_ArbeitnehmerStatusInfo(String text, string schluessel, BT_EnumStellungImBerufBasis stellung, BT_ST_Arbeitsrecht? recht, bool? svFrei)
            : base(text, schluessel)
        {
            Stellung = stellung;
            Arbeitsrecht = recht;
            SvFrei = svFrei;
        }

        /// <summary>
        /// Each of these properties builds a new instance on every access, so two reads are never
        /// the same object; lookups compare keys or field values instead.
        /// </summary>
        public static BT_ArbeitnehmerStatusInfo AzubiItem
        {
            get
            {
                return new BT_ArbeitnehmerStatusInfo("Auszubildende/r", "Azubi", BT_EnumStellungImBerufBasis.Auszubildender_17, null, null);
            }
        }

        public static BT_ArbeitnehmerStatusInfo MiniJobItem
        {
            get
            {
                return new BT_ArbeitnehmerStatusInfo("Geringfügig Beschäftigte/r (Minijob)", "Mini", null, BT_ST_Arbeitsrecht.MiniJob, null);
            }
        }

        public static BT_ArbeitnehmerStatusInfo SvFreiItem
        {
            get
            {
                return new BT_ArbeitnehmerStatusInfo("Von der SV-Pflicht befreite/r Arbeitnehmer/in", "SvFrei", BT_EnumStellungImBerufBasis.Angestellter_01, null, true);
            }
        }

        public static BT_ArbeitnehmerStatusInfo ArbeitnehmerItem
        {
            get
            {
                return new BT_ArbeitnehmerStatusInfo("Arbeitnehmer/in", "An", BT_EnumStellungImBerufBasis.Angestellter_01, null, null);
            }
        }

        public static BT_ArbeitnehmerStatusInfo ArbeitnehmerMiniJobItem
        {
            get
            {
                return new BT_ArbeitnehmerStatusInfo("Arbeitnehmer/in", "AnMini", BT_EnumStellungImBerufBasis.Angestellter_01, BT_ST_Arbeitsrecht.MiniJob, null);
            }
        }

        /// <summary>
        /// Create returns the first match in this order; the keys and the field triples of all five
        /// entries differ, so at most one entry can match.
        /// </summary>
        public static List<BT_ArbeitnehmerStatusInfo> Alle
        {
            get
            {
                return new List<BT_ArbeitnehmerStatusInfo>()
                {
                    ArbeitnehmerItem,
                    ArbeitnehmerMiniJobItem,
                    AzubiItem,
                    MiniJobItem,
                    SvFreiItem
                };
            }
        }

        /// <summary>
        /// Matches all three fields, and each nullable matches only if both have the same value and
        /// both are set or both are unset. For example, Angestellter_01, null, true finds
        /// SvFreiItem, while Angestellter_01, null, false finds nothing because false differs from
        /// true. Any combination outside the five entries returns null.
        /// </summary>
        public static BT_ArbeitnehmerStatusInfo Create(BT_EnumStellungImBerufBasis stellung, BT_ST_Arbeitsrecht? recht, bool? svFrei)
        {
            return Alle.FirstOrDefault(item =>
            {
                if (item.Stellung == stellung)
                {
                    BT_ST_Arbeitsrecht? i = item.Arbeitsrecht;
                    BT_ST_Arbeitsrecht? p = recht;
                    if (i.GetValueOrDefault() == p.GetValueOrDefault() && i.HasValue == p.HasValue)
                    {
                        bool? u = item.SvFrei;
                        bool? v = svFrei;
                        if (u.GetValueOrDefault() != v.GetValueOrDefault())
                        {
                            return false;
                        }
                        return u.HasValue == v.HasValue;
                    }
                }
                return false;
            });
        }

        public static BT_ArbeitnehmerStatusInfo Create(String anStatusSchluessel)
        {
            // A null or empty key returns null, and an unknown key also yields null through
            // FirstOrDefault.
            if (String.IsNullOrEmpty(anStatusSchluessel))
            {
                return null;
            }
            // The string comparison is ordinal and case-sensitive, so "an" does not find the "An"
            // entry.
            return BT_ArbeitnehmerStatusInfo.Alle.FirstOrDefault(item => item.Schluessel == anStatusSchluessel);
        }

        public static BT_ArbeitnehmerStatusInfo Create(BT_Person person)
        {
            // Without a person or a Berufstaetigkeit there are no fields to match, so null is
            // returned.
            if (person == null || person.Berufstaetigkeit == null)
            {
                return null;
            }

            return Create(
                            person.Berufstaetigkeit.StellungImBeruf,
                            person.Berufstaetigkeit.Arbeitsrecht,
                            person.Berufstaetigkeit.SozVersBefreit); ;
        }

        public static List<BT_AuswahlEintrag<string>> Liste(BT_Person person)
        {
            if (person != null && person!=null && person.Berufstaetigkeit!=null)
            {
                // A MiniJob person is offered AnMini in place of An, so the offered entry keeps
                // the MiniJob labour-law value. MiniJobItem itself never appears in either list.
                if (person.Berufstaetigkeit.Arbeitsrecht == BT_ST_Arbeitsrecht.MiniJob)
                {
                    return new List<BT_AuswahlEintrag<string>>() 
                    { 
                        ArbeitnehmerMiniJobItem.AuswahlEintrag(), 
                        AzubiItem.AuswahlEintrag(), 
                        SvFreiItem.AuswahlEintrag() 
                    };
                }
                
            }
            // This branch also covers a null person or a missing Berufstaetigkeit.
            return new List<BT_AuswahlEintrag<string>>()
            { 
                ArbeitnehmerItem.AuswahlEintrag(), 
                AzubiItem.AuswahlEintrag(), 
                SvFreiItem.AuswahlEintrag() 
            };
        }

        public static void FuelleBipro(string anStatus, BT_Person person)
        {
            
            BT_ArbeitnehmerStatusInfo status = BT_ArbeitnehmerStatusInfo.Create(anStatus);

            // An unknown or empty key leaves the person unchanged.
            if (status == null || person == null)
            {
                return;
            }

            if (person.Berufstaetigkeit == null)
            {
                // Created on demand so that the three fields below can be written.
                person.Berufstaetigkeit = new BT_Berufstaetigkeit();
            }

            if (status.Stellung != null)
            {
                person.Berufstaetigkeit.StellungImBeruf = status.Stellung;
            }
            else // status.Stellung == null
            {
                // Only the MiniJob entry has no position. An Angestellter_01 or Auszubildender_17
                // position left in place would describe AnMini or no entry at all, so it is
                // cleared; any other position is kept.
                if( person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Angestellter_01 ||
                    person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Auszubildender_17)
                {
                    person.Berufstaetigkeit.StellungImBeruf = null;
                }
            }
            
            // Both fields are always overwritten, with null as well. Choosing An therefore removes
            // an earlier MiniJob value or exemption.
            person.Berufstaetigkeit.Arbeitsrecht = status.Arbeitsrecht;
            person.Berufstaetigkeit.SozVersBefreit = status.SvFrei;
        }
    }
}
