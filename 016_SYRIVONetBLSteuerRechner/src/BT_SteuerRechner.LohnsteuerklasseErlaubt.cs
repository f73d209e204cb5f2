/*
 * Checks whether a person's wage tax class is in the list of classes allowed for the customer or
 * for the spouse or partner. If it is not, it builds a German error text and returns it as an
 * error message. The person is matched with == against Kunde and EhegatteBzwLebenspartner to pick
 * both the list and the wording. A null result means no objection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;

using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;


namespace SYRIVO.Net.BL.SteuerRechner
{
    /// <summary>
    /// Diese Klasse enthaelt die Prüfung für SteuerRechner.
    /// </summary>
    public partial class BT_SteuerRechner:BT_Basis
    {
        #region lohnsteuerklasse

		/// <summary>
		/// Prüft, ob die Lohnsteuerklasse der angegebenen Person erlaubt ist.
        /// </summary>
        /// <param name="person">Die zu pruefende Person.</param>
		/// <param name="partnerZurPerson">Der Partner zu der zu prüfenden Person (falls vorhanden und von der Person verschieden)</param>
		/// <returns>Eine Meldung, falls die Lohnsteuerklasse nicht erlaubt ist, sonst null.</returns>
		public IBT_Meldung LohnsteuerklasseErlaubt(BT_Person person, BT_Person partnerZurPerson )
        {
            // Without income tax data or a set class there is nothing to check, so the method
            // falls through to null.
            if (person != null && person.Einkommenssteuer != null && person.Einkommenssteuer.Lohnsteuerklasse != null)
            {
                List<BT_ST_Lohnsteuerklasse> listeLohnsteuerklasseErlaubt = null;      
                // Only the customer and the spouse or partner get a list; for any other person the
                // list stays null and no message results.
                if (person == Kunde)
                {
                    listeLohnsteuerklasseErlaubt = ErlaubteLohnsteuerklassenKunde();
                }
                else if (person == EhegatteBzwLebenspartner)
			    {
					listeLohnsteuerklasseErlaubt = ErlaubteLohnsteuerklassenPartner();
			    }

                if( listeLohnsteuerklasseErlaubt != null)
			    {
					if (!listeLohnsteuerklasseErlaubt.Contains(person.Einkommenssteuer.Lohnsteuerklasse.Value))
					{
						StringBuilder meldungsText = new StringBuilder("Die Lohnsteuerklasse ");
						meldungsText.Append(person.Einkommenssteuer.Lohnsteuerklasse.Value.ToString());

						// Example: person and partner both have III and III is not allowed for the
						// customer, giving "Die Lohnsteuerklasse III (in Kombination mit III) ist
						// beim Kunden nicht erlaubt."
						if ((person.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.III) &&
							(partnerZurPerson != null) && (partnerZurPerson.Einkommenssteuer != null) && 
							(partnerZurPerson.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.III))
						{
							meldungsText.Append(" (in Kombination mit III)");
						}

						meldungsText.Append(" ist ");

						if (person == Kunde)
						{
							meldungsText.Append("beim Kunden ");
						}
						else if (person == EhegatteBzwLebenspartner)
						{
							meldungsText.Append("beim Partner ");
						}

						meldungsText.Append("nicht erlaubt");

						// Only for class II is a reason added, and only when HatKinderFreibetraege
						// reports none for this person.
						if (person.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.II)
						{
							if ((!HatKinderFreibetraege(person)))
							{
								meldungsText.Append(", da keine Kinderfreibeträge erfasst wurden");
							}
						}
						meldungsText.Append(".");

						// Always reported as an error with message code SIMULATION38.
						return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, new BT_ST_Meldung?(BT_ST_Meldung.SIMULATION38), meldungsText.ToString());
					}

			    }
            }
			return null;
        }
        #endregion
    }
}
