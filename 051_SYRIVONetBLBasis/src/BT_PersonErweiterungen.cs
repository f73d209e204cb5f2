/*
 * Extension methods on BT_Person that answer age questions from Lebensalter. Both apply the same
 * rule: true only when a birth date is set and the computed age is below 18.
 */
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.Basis
{
    public static class BT_PersonErweiterungen
    {
        public static bool IstMinderjaehrig(this BT_Person _person)
        {
            // A null person throws, while a missing birth date or a null age gives false. An age
            // of 17 gives true, and 18 or null gives false.
            if (_person == null) { throw new System.ArgumentNullException("_person", "PersonErweiterungen: IstMinderjaehrig"); }
            if (_person.Geburtsdatum_DateTime.HasValue)
            {
                var alter = _person.Lebensalter();
                if (alter < 18 && alter != null) { return true; }
                else { return false; }
            }
            return false;
        }
        public static bool IstUnterschriftGesetzlicherVertreterNoetig(this BT_Person _person)
        {
            if (_person == null) { throw new System.ArgumentNullException("_person", "PersonErweiterungen: IstUnterschriftGesetzlicherVertreterNoetig"); }
            if (_person.Geburtsdatum_DateTime.HasValue)
            {
                var alter = _person.Lebensalter();
                if (alter < 18 && alter != null) { return true; }
                else { return false; }
            }
            return false;
        }
    }
}
