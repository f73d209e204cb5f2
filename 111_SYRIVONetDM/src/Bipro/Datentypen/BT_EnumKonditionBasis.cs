/*
 * Exposes the eleven members of the BT_STE_KonditionBasis enumeration as BT_EnumItem objects
 * through static properties and converts text back into such items. Every property creates a new
 * item that pairs the member (Wert) with its enum type (EnumTyp). GetEnumItem walks the properties
 * in declaration order and returns the first item whose Wert.ToString() equals the input. If none
 * matches, it raises a BT_Exception built from an error message.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    using global::SYRIVO.Net.Global;
    using global::SYRIVO.Net.Global.Meldung;
    using System;
    using SYRIVO.Net.DM.Basis;
using global::SYRIVO.Net.Global.Serialisierung;
    
    /// <summary>
    /// <para>Typ: Enumeration, EnumID: 3500174</para>
    /// 
    /// <para>Beschreibung: Kondition: Art der Ermäßigung etc.
    /// z.B. Schadenfreiheit, Treuerabatt usw.</para>
    /// </summary>
    /// <remarks>
    /// <para>Berechnung (BiPRO): /PRODUKTINFORMATION/KONDITIONEN/KONDITION/KONDID</para>
    /// </remarks>
    [BT_EnumKlasseAttribute]
    public class BT_EnumKonditionBasis : BT_EnumItem
    {
        public static BT_EnumKonditionBasis Dauer
        {
            get
            {
                // The getter allocates on each access, so altering the returned item never affects
                // later reads. Every other property in the class follows the same pattern with a
                // different member.
                return new BT_EnumKonditionBasis { Wert = BT_STE_KonditionBasis.Dauer, EnumTyp = typeof(BT_STE_KonditionBasis) };
            }
        }

        public static BT_EnumKonditionBasis Schadenfreiheit
        {
            get
            {
                return new BT_EnumKonditionBasis { Wert = BT_STE_KonditionBasis.Schadenfreiheit, EnumTyp = typeof(BT_STE_KonditionBasis) };
            }
        }

        public static BT_EnumKonditionBasis Sonderkondition
        {
            get
            {
                return new BT_EnumKonditionBasis { Wert = BT_STE_KonditionBasis.Sonderkondition, EnumTyp = typeof(BT_STE_KonditionBasis) };
            }
        }

        public static BT_EnumKonditionBasis Beitragsvorteil
        {
            get
            {
                return new BT_EnumKonditionBasis { Wert = BT_STE_KonditionBasis.Beitragsvorteil, EnumTyp = typeof(BT_STE_KonditionBasis) };
            }
        }

        public static BT_EnumKonditionBasis GesetzlicherZuAbschlag
        {
            get
            {
                return new BT_EnumKonditionBasis { Wert = BT_STE_KonditionBasis.GesetzlicherZuAbschlag, EnumTyp = typeof(BT_STE_KonditionBasis) };
            }
        }

        public static BT_EnumKonditionBasis Gruppenversicherung
        {
            get
            {
                return new BT_EnumKonditionBasis { Wert = BT_STE_KonditionBasis.Gruppenversicherung, EnumTyp = typeof(BT_STE_KonditionBasis) };
            }
        }

        public static BT_EnumKonditionBasis Mitarbeiter
        {
            get
            {
                return new BT_EnumKonditionBasis { Wert = BT_STE_KonditionBasis.Mitarbeiter, EnumTyp = typeof(BT_STE_KonditionBasis) };
            }
        }

        /// <summary>
        /// GesetzlicherZuAbschlag and RisikoZuAbschlag are separate members with their own
        /// properties and their own branches in GetEnumItem.
        /// </summary>
        public static BT_EnumKonditionBasis RisikoZuAbschlag
        {
            get
            {
                return new BT_EnumKonditionBasis { Wert = BT_STE_KonditionBasis.RisikoZuAbschlag, EnumTyp = typeof(BT_STE_KonditionBasis) };
            }
        }

        public static BT_EnumKonditionBasis Sammelversicherung
        {
            get
            {
                return new BT_EnumKonditionBasis { Wert = BT_STE_KonditionBasis.Sammelversicherung, EnumTyp = typeof(BT_STE_KonditionBasis) };
            }
        }

        public static BT_EnumKonditionBasis Ratenzahlung
        {
            get
            {
                return new BT_EnumKonditionBasis { Wert = BT_STE_KonditionBasis.Ratenzahlung, EnumTyp = typeof(BT_STE_KonditionBasis) };
            }
        }

        public static BT_EnumKonditionBasis Buendel
        {
            get
            {
                return new BT_EnumKonditionBasis { Wert = BT_STE_KonditionBasis.Buendel, EnumTyp = typeof(BT_STE_KonditionBasis) };
            }
        }
        
        /// <summary>
        /// Sucht nach einem definierten EnumItem zu einem gegebenen String.
        /// </summary>
		/// <param name="enumItem">Zu suchender EnumItem</param>
		/// <returns>Gefundene EnumItem. Wenn kein Item zu einer BT_Exception mit einer entsprechenden Meldung.</returns>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // Each test reads its property twice, once to compare and once to return, so a match
            // creates two objects and only the second is handed back. Example: input equal to
            // Schadenfreiheit.Wert.ToString() fails this test, matches the next one and returns a
            // fresh Schadenfreiheit item.
            if (enumItem == Dauer.Wert.ToString())
            {
                return Dauer;
            }
            if (enumItem == Schadenfreiheit.Wert.ToString())
            {
                return Schadenfreiheit;
            }
            if (enumItem == Sonderkondition.Wert.ToString())
            {
                return Sonderkondition;
            }
            if (enumItem == Beitragsvorteil.Wert.ToString())
            {
                return Beitragsvorteil;
            }
            if (enumItem == GesetzlicherZuAbschlag.Wert.ToString())
            {
                return GesetzlicherZuAbschlag;
            }
            if (enumItem == Gruppenversicherung.Wert.ToString())
            {
                return Gruppenversicherung;
            }
            if (enumItem == Mitarbeiter.Wert.ToString())
            {
                return Mitarbeiter;
            }
            if (enumItem == RisikoZuAbschlag.Wert.ToString())
            {
                return RisikoZuAbschlag;
            }
            if (enumItem == Sammelversicherung.Wert.ToString())
            {
                return Sammelversicherung;
            }
            if (enumItem == Ratenzahlung.Wert.ToString())
            {
                return Ratenzahlung;
            }
            // Last of the eleven checks. An input that matched none of them, including null, falls
            // through to the error below.
            if (enumItem == Buendel.Wert.ToString())
            {
                return Buendel;
            }
				// The input is placed into the resource text EnummemberNichtGefunden so that the
				// message names the rejected value. A null input is formatted as empty text.
				string errorMessage = string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem);
				// The message becomes an error-type BT_Meldung from the shared BT_MeldungsFactory
				// instance. The BT_Exception carrying it replaces any return value, so callers
				// must catch it to handle unknown text.
				throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, errorMessage));
        }
    }
}
