/*
 * Builds the input-field descriptions for a person's private health insurance, private care
 * insurance and Pflegepflichtversicherung on an application form. Each of the three entry methods
 * fills a dictionary that maps role keys ("hatKv", "bei", "seit", "von", "bis", or
 * "hatrueckstand", "seit") to field names. It passes that dictionary to
 * AddBasisVersicherungsDatenErfassungsInfo and, where needed, AddBeitragsrueckstandErfassungsInfo.
 * It then registers BT_EfiBedingung conditions that tie dependent fields to the value of the main
 * "nein/besteht/bestand" combo box. Fields are disabled up front from the person's current
 * insurance objects, and every field reads its value through
 * GetWertSonstigeKrankenversicherungObj. The istvv flag adds extra fields, the third choice
 * "bestand" and fixed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AntragKrankenOF
{
	public partial class BT_BLAntragKrankenOF :
		BT_BLAntragKranken,
		IBT_Oberflaechensteuerung
	{
		/// <summary>
		/// Erfassungsinformationen für Private Krankenversicherung 
		/// </summary>
		/// <param name="_elternInfo">übergeordnetes Erfassungsfeld</param>
		/// <param name="person"></param>
		/// <param name="istvv"></param>
		private void AddPrivatelicheKrankenversicherungErfassungsInfo(BT_ErfassungsfeldInfo _elternInfo, BT_Person person, bool istvv)
		{
			// Role keys mapped to the private health insurance field names.
			// AddBasisVersicherungsDatenErfassungsInfo looks up its fields by these keys, so all
			// five must be present here.
			var schluesseln = new Dictionary<string, string>();
			schluesseln.Add("hatKv", "HatPrivateKrankenversicherung");
			schluesseln.Add("bei", "PkvBei");
			schluesseln.Add("seit", "PkvSeit");
			schluesseln.Add("von", "PkvVon");
			schluesseln.Add("bis", "PkvBis");
			AddBasisVersicherungsDatenErfassungsInfo(_elternInfo, person, schluesseln, "Private Krankenversicherung (auch bei der MUSTERHAUS)", istvv);

			BT_EfiBedingung bedingung;
			string[] pflichtfelder;
			if (istvv)
			{
				// These three extra fields exist only for istvv. Each is disabled unless the
				// person has a PrivateKrankenversicherung whose Versichert is exactly true; a null
				// object, a null Versichert and false all disable it.
				var efkVollkosten = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("HatVollkostenversicherung", "Vollkostenversicherung");
				if (person.PrivateKrankenversicherung == null || person.PrivateKrankenversicherung.Versichert != true)
					efkVollkosten.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
				efkVollkosten.AddTo(_elternInfo, person, GetWertSonstigeKrankenversicherungObj);

				var efkKrankenhaus = BT_ErfassungsfeldFabrik.InfoIntPflicht("KrankenhausTagegeld", "Krankenhaustagegeld");
				efkKrankenhaus.Einheit = "EUR";
				if (person.PrivateKrankenversicherung == null || person.PrivateKrankenversicherung.Versichert != true)
					efkKrankenhaus.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
				efkKrankenhaus.AddTo(_elternInfo, person, GetWertSonstigeKrankenversicherungObj);

				var efkKranken = BT_ErfassungsfeldFabrik.InfoIntPflicht("Krankentagegeld", "Krankentagegeld");
				efkKranken.Einheit = "EUR";
				if (person.PrivateKrankenversicherung == null || person.PrivateKrankenversicherung.Versichert != true)
					efkKranken.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
				efkKranken.AddTo(_elternInfo, person, GetWertSonstigeKrankenversicherungObj);

				// The dictionary is reused with only the two keys that
				// AddBeitragsrueckstandErfassungsInfo reads. "HatPkvBeitragsrueckstand" contains
				// "Pkv", so that method checks the person's PrivateKrankenversicherung.
				schluesseln.Clear();
				schluesseln.Add("hatrueckstand", "HatPkvBeitragsrueckstand");
				schluesseln.Add("seit", "PkvBeitragsrueckstandSeit");
				AddBeitragsrueckstandErfassungsInfo(_elternInfo, person, schluesseln);
			}

			// This condition tests the stored value of the main combo box against "nein". Without
			// istvv it covers PkvBei and PkvSeit. With istvv, PkvSeit is left out here and tied to
			// "besteht" below instead.
			bedingung = new BT_EfiBedingung("HatPrivateKrankenversicherung", BT_Zugriff.Wert, BT_Vergleich.Ungleich, "nein");
			pflichtfelder = istvv
							? new[] { "PkvBei", "HatVollkostenversicherung", "Krankentagegeld", "KrankenhausTagegeld", "HatPkvBeitragsrueckstand" }
							: new[] { "PkvBei", "PkvSeit" };
			BT_BasisOF.AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, bedingung, pflichtfelder);

			if (istvv)
			{
				// With istvv the combo box also offers "bestand", so the dates are split: PkvSeit
				// depends on "besteht", and PkvVon and PkvBis depend on "bestand". This matches
				// the enable rules in AddBasisVersicherungsDatenErfassungsInfo, where Seit stays
				// open for running coverage and Von/Bis for coverage with an end date.
				var bedingung1 = new BT_EfiBedingung("HatPrivateKrankenversicherung", BT_Zugriff.Wert, BT_Vergleich.Gleich, "besteht");
				BT_BasisOF.AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, bedingung1, new[] { "PkvSeit" });

				var bedingung2 = new BT_EfiBedingung("HatPrivateKrankenversicherung", BT_Zugriff.Wert, BT_Vergleich.Gleich, "bestand");
				BT_BasisOF.AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, bedingung2, new[] { "PkvBis", "PkvVon" });

				// The same bedingung object gets an AND clause on HatPkvBeitragsrueckstand == true
				// and is registered again for the arrears date. PkvBeitragsrueckstandSeit is
				// therefore bound to both a value other than "nein" and reported arrears.
				bedingung.WeitereBedingungen = new List<Tuple<BT_Verknuepfung, BT_EfiBedingung>>()
				{
					new Tuple<BT_Verknuepfung, BT_EfiBedingung>(BT_Verknuepfung.Und, new BT_EfiBedingung("HatPkvBeitragsrueckstand", BT_Zugriff.Wert, BT_Vergleich.Gleich, true)),
				};
				BT_BasisOF.AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, bedingung, new[] { "PkvBeitragsrueckstandSeit" });
			}
		}

		/// <summary>
		/// Erfassungsinformationen für Private Pflegeversicherung
		/// </summary>
		/// <param name="_elternInfo">übergeordnetes Erfassungsfeld</param>
		/// <param name="person"></param>
		/// <param name="istvv"></param>
		private void AddPrivatePflegeversicherungErfassungsInfo(BT_ErfassungsfeldInfo _elternInfo, BT_Person person, bool istvv)
		{
			// Same key layout as for private health insurance, but with the Ppv field names. The
			// label shown depends on istvv.
			var schluesseln = new Dictionary<string, string>();
			schluesseln.Add("hatKv", "HatPrivatePflegeversicherung");
			schluesseln.Add("bei", "PpvBei");
			schluesseln.Add("seit", "PpvSeit");
			schluesseln.Add("von", "PpvVon");
			schluesseln.Add("bis", "PpvBis");
			AddBasisVersicherungsDatenErfassungsInfo(_elternInfo, person, schluesseln, istvv? "Private Pflegepflichtversicherung" : "Pflegepflichtversicherung" , istvv);

			// Unlike the PKV method, the arrears fields are added whether or not istvv is set.
			// "HatPpvBeitragsrueckstand" contains "Ppv", so the person's PrivatePflegeversicherung
			// is checked.
			schluesseln.Clear();
			schluesseln.Add("hatrueckstand", "HatPpvBeitragsrueckstand");
			schluesseln.Add("seit", "PpvBeitragsrueckstandSeit");
			AddBeitragsrueckstandErfassungsInfo(_elternInfo, person, schluesseln);

			var bedingung = new BT_EfiBedingung("HatPrivatePflegeversicherung", BT_Zugriff.Wert, BT_Vergleich.Ungleich, "nein");
			var pflichtfelder = new[] { "PpvBei", "HatPpvBeitragsrueckstand" };
			BT_BasisOF.AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, bedingung, pflichtfelder);

			// The "besteht" and "bestand" conditions are registered here without an istvv check.
			// The combo box only offers "bestand" when istvv is set.
			var bedingung3 = new BT_EfiBedingung("HatPrivatePflegeversicherung", BT_Zugriff.Wert, BT_Vergleich.Gleich, "besteht");
			BT_BasisOF.AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, bedingung3, new[] { "PpvSeit" });

			var bedingung4 = new BT_EfiBedingung("HatPrivatePflegeversicherung", BT_Zugriff.Wert, BT_Vergleich.Gleich, "bestand");
			BT_BasisOF.AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, bedingung4, new[] { "PpvBis", "PpvVon" });

			// WeitereBedingungen is replaced by a new list holding one AND clause. The arrears
			// date therefore needs a value other than "nein" and HatPpvBeitragsrueckstand == true.
			bedingung.WeitereBedingungen = new List<Tuple<BT_Verknuepfung, BT_EfiBedingung>>();
			bedingung.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(BT_Verknuepfung.Und, new BT_EfiBedingung("HatPpvBeitragsrueckstand", BT_Zugriff.Wert, BT_Vergleich.Gleich, true)));
			BT_BasisOF.AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, bedingung, new[] { "PpvBeitragsrueckstandSeit" });
		}

		/// <summary>
		/// Erfassungsinformationen für Private Pflegepflichtversicherung 
		/// im Format "Bei [ZALRORIX|PKV], Versichert Seit"
		/// </summary>
		/// <param name="_elternInfo">übergeordnetes Erfassungsfeld</param>
		/// <param name="person"></param>
		/// <param name="istvv"></param>
		private void AddPflegepflichtversicherungErfassungsInfo(BT_ErfassungsfeldInfo _elternInfo, BT_Person person, bool istvv)
		{
			// Only three keys are set. AddBasisVersicherungsDatenErfassungsInfo reads "von" and
			// "bis" only when the hatKv name lacks "Pflegepflichtversicherung", and
			// "HatPflegepflichtversicherung" contains it.
			var schluesseln = new Dictionary<string, string>();
			schluesseln.Add("hatKv", "HatPflegepflichtversicherung");
			schluesseln.Add("bei", "PflegepflichtversicherungBei");
			schluesseln.Add("seit", "PflegepflichtversicherungSeit");
			AddBasisVersicherungsDatenErfassungsInfo(_elternInfo, person, schluesseln, "Gesetzliche oder private Pflegepflichtversicherung", istvv);

			// A single condition comparing with "nein" via Gleich is built by BT_BedingungFabrik
			// for both Bei and Seit. It is added straight to _elternInfo rather than through
			// BT_BasisOF.
			var bedingung = BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("HatPflegepflichtversicherung", BT_Vergleich.Gleich, "nein", new[]{"PflegepflichtversicherungBei", "PflegepflichtversicherungSeit"});
			_elternInfo.AddBedingung(bedingung);
		}

		/// <summary>
		/// Fügt Erfassungsinformation für die grundlegenden Versicherungs-Kennzeichen im Format
		/// "[Gesetzlichk|Privat|Sonstige]te Krankenversicherung, Bei, Versichert Seit, Versichert Von und Bis"
		/// hinzu. Zusätzlich kann noch die im Schlüssel angeordnete Angabe übergeben werden.
		/// </summary>
		/// <param name="elternInfo"></param>
		/// <param name="person"></param>
		/// <param name="schluesseln"></param>
		/// <param name="label"></param>
		/// <param name="istvv"></param>
		private void AddBasisVersicherungsDatenErfassungsInfo(BT_ErfassungsfeldInfo elternInfo, BT_Person person, Dictionary<string, string> schluesseln, string label, bool istvv)
		{
			// Three choices are offered only when istvv is set and the key is not a
			// Pflegepflichtversicherung. For example, PKV with istvv gets nein/besteht/bestand,
			// while Pflegepflichtversicherung, or any key without istvv, gets nein/besteht.
			var jaNenAuswahl = (istvv && !(schluesseln["hatKv"].Contains("Pflegepflichtversicherung"))) ?
			                   new List<BT_AuswahlEintrag<string>>()
			                   {
			                       new BT_AuswahlEintrag<string>("nein", "nein"),
			                       new BT_AuswahlEintrag<string>("besteht", "besteht"),
			                       new BT_AuswahlEintrag<string>("bestand", "bestand"),
			                   }
			                   : new List<BT_AuswahlEintrag<string>>()
			                     {
			                     	new BT_AuswahlEintrag<string>("nein", "nein"),
			                     	new BT_AuswahlEintrag<string>("besteht", "besteht")
			                     };
			// Every lookup in this method uses the dictionary indexer, which throws
			// KeyNotFoundException on a missing key.
			var efkhatsonstige = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht(schluesseln["hatKv"], label, jaNenAuswahl);
			// An empty wertefehler means the plain AddTo is used. A non-empty one is passed as a
			// fallback value together with SetWertSonstigeKrankenversicherungObj. The
			// Pflegepflichtversicherung key always gets "besteht"; a Zalrorix key gets it only
			// when istvv is false.
			var wertefehler = "";
			// Wert soll automatisch gesetzt werden. Bei Vollkosten durch GetWert,
			// aber bei Sonstiges nur, wenn nicht vv
			if ((!istvv && schluesseln["hatKv"].Contains("Zalrorix")) || (schluesseln["hatKv"].Contains("Pflegepflichtversicherung")))
			{
				wertefehler = "besteht";
				efkhatsonstige.UpdateNoetig = true;
			}
			// With istvv the Pflegepflichtversicherung choice is also disabled, so it keeps the
			// preset "besteht".
			if (istvv && (schluesseln["hatKv"].Contains("Pflegepflichtversicherung")))
			{
				efkhatsonstige.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
			}

			if (string.IsNullOrEmpty(wertefehler))
			{
				// normaler Setter für alle Felder die keinen Wert brauchen
				efkhatsonstige.AddTo(elternInfo, person, GetWertSonstigeKrankenversicherungObj);
			}
			else
			{
				// für Felder die über keinen ausreichenden GetWert verfügen, wird ein zusätzlicher Wert benötigt
				efkhatsonstige.AddTo(elternInfo, person, GetWertSonstigeKrankenversicherungObj, wertefehler, SetWertSonstigeKrankenversicherungObj, false);
			}

			// Für diese Erfassungsinfo ist jeweils nur der BIPRO Partner vorgesehen
			BT_GesetzlicheKrankenversicherung gesetzlicheKv = null;
			// Only the variable that matches hatKv is filled, and the rest stay null. Every enable
			// test below treats null as "no coverage", so only the chosen insurance decides. The
			// first matching substring wins, so "PrivatePflegeversicherung" is tested before
			// "PrivateKrankenversicherung" and "Pflegepflichtversicherung".
			BT_FreieHeilfuersorge freieHeilFuersorge = null;
			BT_PrivateKrankenversicherung privateKv = null;
			BT_PrivatePflegeversicherung privatePpv = null;
			BT_PrivatePflegepflichtversicherung privatePpfl = null;
			if (schluesseln["hatKv"].Contains("Zalrorix"))
				gesetzlicheKv = person.GesetzlicheKrankenversicherung;
			else if (schluesseln["hatKv"].Contains("HatFreieHeilfuersorge"))
				freieHeilFuersorge = person.FreieHeilfuersorge;
			else if (schluesseln["hatKv"].Contains("PrivatePflegeversicherung"))
				privatePpv = person.PrivatePflegeversicherung;
			else if (schluesseln["hatKv"].Contains("PrivateKrankenversicherung"))
				privateKv = person.PrivateKrankenversicherung;
			else if (schluesseln["hatKv"].Contains("Pflegepflichtversicherung"))
				privatePpfl = person.PrivatePflegepflichtversicherung;

			// Freie Heilfürsorge gets a free text field. The Pflegepflichtversicherung may be with
			// a statutory or a private insurer, so both lists are merged and sorted by Schluessel.
			// Any other key gets the private list unless it contains "Zalrorix".
			var efkBei = schluesseln["bei"].Contains("FreieHeilfuersorge") ?
			             BT_ErfassungsfeldFabrik.InfoString(schluesseln["bei"], "Bei") :
			            BT_ErfassungsfeldFabrik.InfoComboBoxPflicht(schluesseln["bei"], "Bei", schluesseln["bei"].Contains("Pflegepflichtversicherung") ? BT_ZalrorixInfo.Liste().Union(BT_PkvInfo.Liste()).OrderBy(kv => kv.Schluessel).ToList() : schluesseln["bei"].Contains("Zalrorix") ?
									BT_ZalrorixInfo.Liste().ToList() : BT_PkvInfo.Liste().ToList());
			// Bei is disabled unless the chosen insurance is active. That means
			// GesetzlichVersichert or Versichert is true, or, for FreieHeilfuersorge and
			// PrivatePflegeversicherung, the object merely exists. For example, a
			// PrivateKrankenversicherung with Versichert null leaves Bei disabled.
			if ((gesetzlicheKv == null || gesetzlicheKv.GesetzlichVersichert != true) &&
				(freieHeilFuersorge == null) &&
				(privatePpv == null) &&
				(privateKv == null || privateKv.Versichert != true) &&
				(privatePpfl == null || privatePpfl.Versichert != true))
				efkBei.AddKennzeichen(BT_Kennzeichen.Deaktiviert);

			// For istvv and Pflegepflichtversicherung, Bei gets a fixed provider name as its
			// fallback value and is disabled. Otherwise wertefehler is reset to empty, so the
			// plain AddTo below is used.
			if (istvv && (schluesseln["hatKv"].Contains("Pflegepflichtversicherung")))
			{
				wertefehler = "Musterhaus Krankenversicherung";
				efkBei.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
			}
			else wertefehler = "";

			if (string.IsNullOrEmpty(wertefehler))
			{
				// normaler Setter für alle Felder die keinen Wert brauchen
				efkBei.AddTo(elternInfo, person, GetWertSonstigeKrankenversicherungObj);
			}
			else
			{
				// für Felder die über keinen ausreichenden GetWert verfügen, wird ein zusätzlicher Wert benötigt
				efkBei.AddTo(elternInfo, person, GetWertSonstigeKrankenversicherungObj, wertefehler, SetWertSonstigeKrankenversicherungObj, false);
			}

			// Datum Versichert Seit
			var efkSeit = BT_ErfassungsfeldFabrik.InfoDatumPflicht(schluesseln["seit"], "Seit");
			// Seit stays enabled only for coverage that is running now: it must be active and have
			// VersichertBis_DateTime null. For example, PKV with Versichert true and no end date
			// makes the PKV term false, so Seit is enabled; once an end date is set, Seit is
			// disabled. For Pflegepflichtversicherung only Versichert counts.
			if ((gesetzlicheKv == null || gesetzlicheKv.GesetzlichVersichert != true || gesetzlicheKv.VersichertBis_DateTime != null) &&
				(freieHeilFuersorge == null || freieHeilFuersorge.VersichertBis_DateTime != null) &&
				(privatePpv == null || privatePpv.VersichertBis_DateTime != null) &&
				(privateKv == null || privateKv.Versichert != true || privateKv.VersichertBis_DateTime != null) &&
				(privatePpfl == null || privatePpfl.Versichert != true))
				efkSeit.AddKennzeichen(BT_Kennzeichen.Deaktiviert);

			if (istvv && (schluesseln["hatKv"].Contains("Pflegepflichtversicherung")))
			{
				// For istvv and Pflegepflichtversicherung, Seit is preset to the Beginn_DateTime
				// of the first Verkaufsprodukt of Antrag and disabled. This needs at least one
				// Verkaufsprodukt entry.
				var beginn = Antrag.Verkaufsprodukt[0].Beginn_DateTime;
				efkSeit.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
				efkSeit.AddTo(elternInfo, person, GetWertSonstigeKrankenversicherungObj, beginn, SetWertSonstigeKrankenversicherungObj, false);
			}
			else efkSeit.AddTo(elternInfo, person, GetWertSonstigeKrankenversicherungObj);

			// Bei der Pflegepflichtversicherung werden die Versicherungsdaten
			// 'Versichert Von' und 'Versichert Bis' nicht benötigt
			if (!(schluesseln["hatKv"].Contains("Pflegepflichtversicherung")))
			{
				var efkVon = BT_ErfassungsfeldFabrik.InfoDatumPflicht(schluesseln["von"], "Von");
				// Von follows the opposite rule to Seit: it is enabled only when the chosen active
				// insurance has an end date. For example, PKV with Versichert true and
				// VersichertBis set enables Von and Bis while Seit is disabled. This matches ended
				// coverage ("bestand") as against running coverage ("besteht").
				if ((gesetzlicheKv == null || gesetzlicheKv.GesetzlichVersichert != true || gesetzlicheKv.VersichertBis_DateTime == null) &&
					(freieHeilFuersorge == null || freieHeilFuersorge.VersichertBis_DateTime == null) &&
					(privatePpv == null || privatePpv.VersichertBis_DateTime == null) &&
					(privateKv == null || privateKv.Versichert != true || privateKv.VersichertBis_DateTime == null))
					efkVon.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
				efkVon.AddTo(elternInfo, person, GetWertSonstigeKrankenversicherungObj);
			}

			// Datum Versichert Bis
			if (!(schluesseln["hatKv"].Contains("Pflegepflichtversicherung")))
			{
				// Bis uses the same enable rule as Von.
				var efkBis = BT_ErfassungsfeldFabrik.InfoDatumPflicht(schluesseln["bis"], "Bis");
				if ((gesetzlicheKv == null || gesetzlicheKv.GesetzlichVersichert != true || gesetzlicheKv.VersichertBis_DateTime == null) &&
					(freieHeilFuersorge == null || freieHeilFuersorge.VersichertBis_DateTime == null) &&
					(privatePpv == null || privatePpv.VersichertBis_DateTime == null) &&
					(privateKv == null || privateKv.Versichert != true || privateKv.VersichertBis_DateTime == null))
					efkBis.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
				efkBis.AddTo(elternInfo, person, GetWertSonstigeKrankenversicherungObj);
			}
		}

		/// <summary>
		/// Beitragsrückstand
		/// </summary>
		/// <param name="elternInfo"></param>
		/// <param name="person"></param>
		/// <param name="schluesseln"></param>
		private void AddBeitragsrueckstandErfassungsInfo(BT_ErfassungsfeldInfo elternInfo, BT_Person person, Dictionary<string, string> schluesseln)
		{
			// The insurance is picked by substring of the "hatrueckstand" name, testing Zalrorix
			// first, then "Ppv", then "Pkv". With no match all three stay null, and both fields
			// below are disabled.
			BT_GesetzlicheKrankenversicherung gesetzlicheKv = null;
			BT_PrivateKrankenversicherung privateKv = null;
			BT_PrivatePflegeversicherung privatePpv = null;
			if (schluesseln["hatrueckstand"].Contains("Zalrorix"))
				gesetzlicheKv = person.GesetzlicheKrankenversicherung;
			else if (schluesseln["hatrueckstand"].Contains("Ppv"))
				privatePpv = person.PrivatePflegeversicherung;
			else if (schluesseln["hatrueckstand"].Contains("Pkv"))
				privateKv = person.PrivateKrankenversicherung;
			
			// Beitrag Rückstandsfeld wird nur Angezeigt wenn Versichert wird oder Versichert ist
			var efkhatsonstige = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld(schluesseln["hatrueckstand"],
			                                                                 "Beitragsrückstand von mehr als 1 Monat oder Versicherungsschutz ruhend?");
			// The arrears question is enabled only while the chosen coverage is active. For
			// PrivatePflegeversicherung, the object existing is enough.
			if ((gesetzlicheKv == null || gesetzlicheKv.GesetzlichVersichert != true) &&
				(privatePpv == null) &&
				(privateKv == null || privateKv.Versichert != true))
				efkhatsonstige.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
			
			// normaler Setter für alle Felder die keinen Wert brauchen
			efkhatsonstige.AddTo(elternInfo, person, GetWertSonstigeKrankenversicherungObj);

			// Datum Seit
			var efkSeit = BT_ErfassungsfeldFabrik.InfoDatumPflicht(schluesseln["seit"], "Seit");
			// Wenn Zalrorix, Ppv oder Pkv für den Partner garnicht vorhanden sind, wird das Feld nur im nicht-Pflichstatus angezeigt
			if ((gesetzlicheKv == null || gesetzlicheKv.GesetzlichVersichert != true || gesetzlicheKv.Beitragsrueckstand != true) &&
				(privatePpv == null || privatePpv.Beitragsrueckstand != true) &&
				(privateKv == null || privateKv.Versichert != true || privateKv.Beitragsrueckstand != true))
				efkSeit.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
			// Under the rule just above, the date stays enabled only when the chosen coverage also
			// has Beitragsrueckstand == true. For example, PKV with Versichert true and
			// Beitragsrueckstand null leaves it disabled, while true enables it.
			efkSeit.Typ = BT_Typ.Datum;
			// normaler Setter für alle Felder die keinen Wert brauchen
			efkSeit.AddTo(elternInfo, person, GetWertSonstigeKrankenversicherungObj);
		}
	}
}
