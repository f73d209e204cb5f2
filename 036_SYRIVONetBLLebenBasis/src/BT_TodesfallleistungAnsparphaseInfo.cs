/*
 * Offers the two choices for the death benefit during the savings phase as key/text objects,
 * either premium refund or none, and Alle lists both in that order.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_TodesfallleistungAnsparphaseInfo : BT_InfoMitSchluessel
    {
        #region Lebenszyklus

        /// <summary>
        /// The base constructor receives the text first and the key second, the reverse of this
        /// constructor's own parameter order.
        /// </summary>
        public BT_TodesfallleistungAnsparphaseInfo(string _schluessel, string _text)
            : base(_text, _schluessel)
        {
        }

        public static BT_TodesfallleistungAnsparphaseInfo Beitragsrueckgewaehr
        {
            get { return new BT_TodesfallleistungAnsparphaseInfo(BT_ST_Produktattribut.B.ToString(), "Beitragsrückgewähr"); }
        }

        public static BT_TodesfallleistungAnsparphaseInfo Keine
        {
            get { return new BT_TodesfallleistungAnsparphaseInfo("keine", "keine"); }
        }

        public static IEnumerable<BT_TodesfallleistungAnsparphaseInfo> Alle()
        {
            yield return Beitragsrueckgewaehr;
            yield return Keine;
        }

        #endregion
    }
}
