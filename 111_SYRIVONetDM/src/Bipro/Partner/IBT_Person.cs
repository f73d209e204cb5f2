/*
 * Declares natural-person data on top of the partner record. It holds name parts, birth and
 * nationality details, and a tax number as text. It also nests income, training, health insurance,
 * income tax, health, household, ID documents and occupation data.
 */
using System;
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Partner
{
	public interface IBT_Person
	{
		string Vorname { get; set; }
		Nullable<DateTime> Geburtsdatum_DateTime { get; set; }
		Nullable<BT_ST_Geschlecht> Geschlecht { get; set; }
		string Titel { get; set; }
		string Geburtsort { get; set; }
		/// <summary>
		/// Staatsangehoerigkeit and Geburtsland share BT_ST_Laenderkennzeichen, so both draw on one
		/// key set.
		/// </summary>
		Nullable<BT_ST_Laenderkennzeichen> Staatsangehoerigkeit { get; set; }
		Nullable<BT_ST_Familienstand> Familienstand { get; set; }
		string Adelspraedikat { get; set; }
		string Geburtsname { get; set; }
		Nullable<BT_ST_Laenderkennzeichen> Geburtsland { get; set; }
		Nullable<DateTime> InDeutschlandAnsaessigSeit_DateTime { get; set; }
		string Steueridentifikationsnummer { get; set; }
		/// <summary>
		/// Einkommen and Ausweis are lists that can carry several entries, while the other nested
		/// members hold a single object each.
		/// </summary>
		BT_List<BT_Einkommen> Einkommen { get; set; }
		BT_Ausbildung Ausbildung { get; set; }
		BT_GesetzlicheKrankenversicherung GesetzlicheKrankenversicherung { get; set; }
		BT_Einkommenssteuer Einkommenssteuer { get; set; }
		BT_Gesundheitsdaten Gesundheitsdaten { get; set; }
		BT_Haushalt Haushalt { get; set; }
		BT_List<BT_Ausweis> Ausweis { get; set; }
		BT_Berufstaetigkeit Berufstaetigkeit { get; set; }
	}
}
