using System.Collections.Generic;
using SYRIVO.Net.DM.Basis;

namespace BT_LebenToHost
{
    /// <summary>
    /// Collects coded benefit deviations and writes at most two of them into a contract's agreement
    /// fields, in a fixed priority order.
    /// </summary>
    public class LeistungsabweichungManager
    {
        private readonly List<int> _leistungsabweichungenListe;

        /// <summary>
        /// Initializes a new instance of the <see cref="LeistungsabweichungManager"/> class.
        /// </summary>
        public LeistungsabweichungManager()
        {
            _leistungsabweichungenListe = new BT_List<int>();
        }

        /// <summary>
        /// Adds the leistungsabweichung.
        /// </summary>
        /// <param name="value">The value.</param>
        public void AddLeistungsabweichung(int value)
        {
            // Duplicates are ignored, so each code is held at most once.
            if (!_leistungsabweichungenListe.Contains(value))
            {
                _leistungsabweichungenListe.Add(value);
            }
        }

        /// <summary>
        /// Gets a copy of all Leistungsabweichung values.
        /// </summary>
        /// <returns>
        /// copy of all Leistungsabweichung values
        /// </returns>
        public List<int> GetAllValues()
        {
            // A copy is returned so callers cannot change the internal list.
            var tmpList = new BT_List<int>();
            tmpList.AddRange(_leistungsabweichungenListe);

            return tmpList;
        }

        /// <summary>
        /// Priority: 39 (when both 38 and 40 are present) and 37 first, then 38 alone, then 40
        /// alone. A null argument leaves nothing to fill.
        /// </summary>
        public void FuelleBtVereinbarung(BT_Vereinbarungen vereinbarungen)
        {
            if (vereinbarungen == null)
            {
                return;
            }

            // Resetting the values should not be necessary, because every host-data import starts with a "fresh" antrag. But to be secure, they will be reset.
            vereinbarungen.Leistungsabweichung = 0;
            vereinbarungen.Leistungsabweichung2 = 0;

            // 38 and 40 together are never written themselves; they are replaced by the single
            // code 39.
            if (_leistungsabweichungenListe.Contains(38) && _leistungsabweichungenListe.Contains(40))
            {
                SetValue(vereinbarungen, 39);
            }

            if (_leistungsabweichungenListe.Contains(37))
            {
                SetValue(vereinbarungen, 37);
            }

            // Once both fields hold a value, lower-priority codes are not written.
            if (BeideLeistungsvereinbarungenGefuellt(vereinbarungen))
            {
                return;
            }

            if (_leistungsabweichungenListe.Contains(38) && !_leistungsabweichungenListe.Contains(40))
            {
                SetValue(vereinbarungen, 38);
            }

            if (BeideLeistungsvereinbarungenGefuellt(vereinbarungen))
            {
                return;
            }

            if(_leistungsabweichungenListe.Contains(40) && !_leistungsabweichungenListe.Contains(38))
            {
                SetValue(vereinbarungen, 40);
            }
        }

        /// <summary>
        /// Determines whether [both leistungsvereinbarungen gefuellt] [the specified vereinbarungen].
        /// </summary>
        /// <param name="vereinbarungen">The vereinbarungen.</param>
        /// <returns>
        /// Determines whether [both leistungsvereinbarungen gefuellt] [the specified vereinbarungen].
        /// </returns>
        private bool BeideLeistungsvereinbarungenGefuellt(BT_Vereinbarungen vereinbarungen)
        {
            if (vereinbarungen == null)
            {
                return false;
            }

            // Zero means an empty field, so a field counts as filled only when it is non-zero.
            return ((vereinbarungen.Leistungsabweichung != 0) && (vereinbarungen.Leistungsabweichung2 != 0));
        }

        /// <summary>
        /// Only fills the first field or, when exactly that one is set, the second. A value equal
        /// to the first field is not written twice, and nothing changes once both fields are set.
        /// </summary>
        private void SetValue(BT_Vereinbarungen vereinbarungen, int value)
        {
            // Set the value, when no Leistungsabweichungsfelder is filled.
            if (vereinbarungen.Leistungsabweichung == 0 && vereinbarungen.Leistungsabweichung2 == 0)
            {
                vereinbarungen.Leistungsabweichung = value;
                return;
            }

            // If one value is filled, use the second free field and sort the values.
            if ((vereinbarungen.Leistungsabweichung != 0) && (vereinbarungen.Leistungsabweichung2 == 0) && (vereinbarungen.Leistungsabweichung != value))
            {
                    // Example: first field 39, new value 37, giving 37 and 39.
                    SetValueGeordnet(vereinbarungen, value, vereinbarungen.Leistungsabweichung);
            }
        }

        /// <summary>
        /// Sets the values in an ordered fashion, to the Leistungsabweichung-Fields. The lower value is put in the first field, the higher value in the second field.
        /// </summary>
        /// <param name="vereinbarung">The vereinbarungen.</param>
        /// <param name="value1">The value1.</param>
        /// <param name="value2">The value2.</param>
        private void SetValueGeordnet(BT_Vereinbarungen vereinbarung, double value1, double value2)
        {
            // The smaller value goes first. A zero value1 is placed in the second field.
            if (value1 < value2 && value1 != 0)
            {
                vereinbarung.Leistungsabweichung = value1;
                vereinbarung.Leistungsabweichung2 = value2;
            }
            else
            {
                vereinbarung.Leistungsabweichung = value2;
                vereinbarung.Leistungsabweichung2 = value1;
            }
        }
    }
}
