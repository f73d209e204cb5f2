/*
 * Gathers string constants in a plain class that has no other members. Every constant's value
 * equals its identifier except RealationAddedByPosRequest, whose value is spelled
 * RelationAddedByPosRequest. Because these are C# constants, their values are copied into each
 * compiled caller, so changing one means recompiling every assembly that uses it.
 */
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public class BT_TechnischeInfoID
    {
        /// <summary>
        /// keinUpdate is a prefix of keinUpdateBeiFalse, so text compared against these needs full
        /// equality; a StartsWith test for the first would also match the second.
        /// </summary>
        public const string keinUpdate = "keinUpdate";
        public const string keinUpdateBeiFalse = "keinUpdateBeiFalse";

        public const string NurAnzeige = "NurAnzeige";
        public const string Sperren = "Sperren";
        public const string Unsichtbar = "Unsichtbar";
        public const string keinDruck = "keinDruck";
        /// <summary>
        /// Expander is likewise a prefix of ExpanderOeffnen.
        /// </summary>
        public const string Expander = "Expander";
        public const string ExpanderOeffnen = "ExpanderOeffnen";
        public const string OKButton = "OKButton";

        public const string LoeschenErwuenscht = "LoeschenErwuenscht";

        /// <summary>
        /// Loeschen is a prefix of LoeschenErwuenscht, another case where only exact comparison
        /// keeps the two apart.
        /// </summary>
        public const string Loeschen = "Loeschen";
        public const string Fehler = "Fehler";
        public const string Hinweis = "Hinweis";
        public const string AnzahlEintraege = "AnzahlEintraege";

        /// <summary>
        /// The values keep the casing of their identifiers, and some start lowercase, so a
        /// case-sensitive comparison must match that casing exactly.
        /// </summary>
        public const string auswahlDiagnose = "auswahlDiagnose";
        public const string auswahlArzt = "auswahlArzt";
        public const string wertNichtVorbelegt = "wertNichtVorbelegt";
        public const string auswahlVersicherung = "auswahlVersicherung";
        public const string letzteAktualisierung = "letzteAktualisierung";
        public const string EfiTyp = "EfiTyp";
        public const string Verweis = "Verweis";
        public const string Relation = "Relation";
        public const string PosRequest = "PosRequest";
        public const string AddedByPosRequest = "AddedByPosRequest";
		/// <summary>
		/// The identifier and the value are spelled differently here; text matched against this
		/// constant must be RelationAddedByPosRequest.
		/// </summary>
		public const string RealationAddedByPosRequest = "RelationAddedByPosRequest";
        public const string Verarbeitet = "Verarbeitet";
        public const string AlleLoeschen = "AlleLoeschen";
        public const string dbKey = "dbKey";
        public const string Maske = "Maske";
        public const string Gliederungspunkt = "Gliederungspunkt";
        public const string Max = "Max";

		//21.06.2013 Aenderung ohne Bug
        public const string alterBegriff = "alterBegriff";

        //15.07.2013 Änderung ohne Bug
        public const string rechneMich = "rechneMich";

        //05.08.2013 Änderung ohne Bug
        public const string redundant = "redundant";

        //07.08.2013 Änderung ohne Bug
        public const string RisikoNeuEingabe = "RisikoNeuEingabe";

        //08.08.2013 Änderung ohne Bug
        public const string ICD10 = "ICD10";
        public const string ICD9 = "ICD9";
        public const string SucheIn = "SucheIn";
        public const string KeineSuche = "KeineSuche";
        //21.08.2013 Änderung ohne Bug
        public const string neuErzeugt = "neuErzeugt";

        //23.08.2013 Änderung ohne Bug
        public const string ObersteEbene = "ObersteEbene";

         //26.08.2013 Änderung ohne Bug
        public const string ZahlMitNachkommstellen = "ZahlMitNachkommstellen";
        public const string erstmaligAngelegt = "erstmaligAngelegt";

        //09.09.2013[BUG 111358]
        public const string Erkrankung = "Erkrankung";
        public const string Medikament = "Medikament";
		public const string Laborwert = "Laborwert";
        public const string Untersuchung = "Untersuchung";
		//15.09.2013[kein Bug]
        public const string siehe = "siehe";

        //18.09.2013[neue Quote 2012-3697]
        public const string nieLoeschen = "nieLoeschen";
    }

}
