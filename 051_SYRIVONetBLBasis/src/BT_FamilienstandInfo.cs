/*
 * Maps marital status between selectable entries and the BiPRO person. Each of six named statuses
 * pairs a display text with a key, which is the name of a BT_ST_Familienstand value. Create turns
 * a person's stored status or a key string back into an entry by searching Alle. FuelleBiPro
 * writes an entry's status onto a person and then removes spouse and life-partner relationships
 * unless the resulting status is married or the partnership value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Basis
{
    public class BT_FamilienstandInfo : BT_InfoMitSchluessel
    {
        private BT_FamilienstandInfo(string _text, string _schluessel)
            : base(_text, _schluessel)
        {
        }

        /// <summary>
        /// Every access builds a new instance, so entries are compared by Schluessel rather than by
        /// reference; the key is the enum member name, such as Ledig_1.
        /// </summary>
        public static BT_FamilienstandInfo Ledig
        {
            get { return new BT_FamilienstandInfo("ledig", BT_ST_Familienstand.Ledig_1.ToString()); }
        }

        public static BT_FamilienstandInfo Verheiratet
        {
            get { return new BT_FamilienstandInfo("verheiratet", BT_ST_Familienstand.Verheiratet_2.ToString()); }
        }

        public static BT_FamilienstandInfo Verwitwet
        {
            get { return new BT_FamilienstandInfo("verwitwet", BT_ST_Familienstand.Verwitwet_4.ToString()); }
        }

        public static BT_FamilienstandInfo Geschieden
        {
            get { return new BT_FamilienstandInfo("geschieden", BT_ST_Familienstand.Geschieden_3.ToString()); }
        }

        /// <summary>
        /// The text says registered partnership, but both the key and the value FuelleBiPro writes
        /// are EheaehnlicheGemeinschaft_6.
        /// </summary>
        public static BT_FamilienstandInfo EingetrageneLebenspartnerschaft
        {
            get
            {
                return new BT_FamilienstandInfo("eingetragene Lebenspartnerschaft",
                                                BT_ST_Familienstand.EheaehnlicheGemeinschaft_6.ToString());
            }
        }

        public static BT_FamilienstandInfo GetrenntLebend
        {
            get { return new BT_FamilienstandInfo("getrennt lebend", BT_ST_Familienstand.GetrenntLebend_5.ToString()); }
        }

        /// <summary>
        /// Builds a fresh list of all six entries on each call, and Create searches it in this
        /// order.
        /// </summary>
        public static List<BT_FamilienstandInfo> Alle
        {
            get
            {
                return new List<BT_FamilienstandInfo>
                {
                    Ledig, Verheiratet, Verwitwet, Geschieden, EingetrageneLebenspartnerschaft, GetrenntLebend
                };
            }
        }

        /// <summary>
        /// Yields five entries; GetrenntLebend is not offered in this list.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeVorgabeFamilienstand()
        {
            yield return Ledig.AuswahlEintrag();
            yield return Verheiratet.AuswahlEintrag();
            yield return Verwitwet.AuswahlEintrag();
            yield return Geschieden.AuswahlEintrag();
            yield return EingetrageneLebenspartnerschaft.AuswahlEintrag();
        }

        /// <summary>
        /// Limited to the two entries ledig and verheiratet.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeVorgabeFamilienstandBeamtendarlehen()
        {
            yield return Ledig.AuswahlEintrag();
            yield return Verheiratet.AuswahlEintrag();
        }

        public static BT_FamilienstandInfo Create(BT_Person _person)
        {
            if (_person == null)
            {
                throw new ArgumentException("FamilienstandInfo.Create benötigt gültige BiPRO-Person", "_person");
            }

            var familienstand = _person.Familienstand;
            if (!familienstand.HasValue)
            {
                // A person without a stored status gives null rather than an entry.
                return null;
            }

            // ToString on the nullable gives the enum member name, the same form as Schluessel, so
            // Verwitwet_4 finds the Verwitwet entry.
            return Create(familienstand.ToString());
        }

        public static BT_FamilienstandInfo Create(string _text)
        {
            // Returns null for a null or unknown key, because FirstOrDefault then finds no match.
            return
                Alle.FirstOrDefault(
                    delegate(BT_FamilienstandInfo _info) { return (_info.Schluessel == _text); });
        }

        public static void FuelleBiPro(string _text, BT_Person _person)
        {
            if (_person == null)
            {
                throw new ArgumentException("FamilienstandInfo.Create benötigt gültige BiPRO-Person", "_person");
            }

            // An unknown key makes Create return null, which the overload below treats as nothing
            // to write.
            FuelleBiPro(Create(_text), _person);
        }

        public static void FuelleBiPro(BT_FamilienstandInfo _familienstandInfo, BT_Person _person)
        {
            if (_person == null)
            {
                throw new ArgumentException("FamilienstandInfo.Create benötigt gültige BiPRO-Person", "_person");
            }

            if (_familienstandInfo == null)
            {
                return;
            }


            // Only these five keys set a value; any other key, such as that of GetrenntLebend,
            // leaves Familienstand as it was before the cleanup below.
            if (_familienstandInfo.Schluessel == Ledig.Schluessel)
            {
                _person.Familienstand = BT_ST_Familienstand.Ledig_1;
            }
            else if (_familienstandInfo.Schluessel == Verheiratet.Schluessel)
            {
                _person.Familienstand = BT_ST_Familienstand.Verheiratet_2;
            }
            else if (_familienstandInfo.Schluessel == Verwitwet.Schluessel)
            {
                _person.Familienstand = BT_ST_Familienstand.Verwitwet_4;
            }
            else if (_familienstandInfo.Schluessel == Geschieden.Schluessel)
            {
                _person.Familienstand = BT_ST_Familienstand.Geschieden_3;
            }
            else if (_familienstandInfo.Schluessel == EingetrageneLebenspartnerschaft.Schluessel)
            {
                _person.Familienstand = BT_ST_Familienstand.EheaehnlicheGemeinschaft_6;
            }

            // Also runs when Familienstand is unset; for example, writing geschieden drops every
            // Ehepartner_01 and Lebenspartner_02 relationship from the person.
            if (_person.Familienstand != BT_ST_Familienstand.Verheiratet_2 &&
                _person.Familienstand != BT_ST_Familienstand.EheaehnlicheGemeinschaft_6)
            {
                _person.Partnerbeziehung.RemoveAll(
                    delegate(BT_Partnerbeziehung _bez)
                        {
                            return _bez.Art == BT_EnumPartnerbeziehungBasis.Ehepartner_01 ||
                                   _bez.Art == BT_EnumPartnerbeziehungBasis.Lebenspartner_02;
                        });
            }
        }
    }
}
