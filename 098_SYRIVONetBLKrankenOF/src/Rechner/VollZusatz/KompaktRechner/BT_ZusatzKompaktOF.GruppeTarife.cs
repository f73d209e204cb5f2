/*
 * Builds the compact-calculator input form for one insured person as a tree of groups (outpatient,
 * dental, hospital, daily sickness, care) and, while doing so, corrects that person's product so
 * it keeps only tariffs that age, group contract, payment mode and combination rules permit. Each
 * tariff box either ends hidden and deselected or gets a hidden twin carrying a conflict hint.
 * Server-side resolution flags and deselects the losing tariffs on the shared product. Client
 * rules added through AddBedingung repeat that resolution when the user toggles boxes. Rules whose
 * fields lie in two groups are attached last, to the root group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Kranken.Gruppenversicherung;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz.KompaktRechner
{
	public partial class BT_ZusatzKompaktOF : BT_VollZusatzOF
	{
		/// <summary>
		/// Returns the root group for the person and, as side effects, clears tariffs on the
		/// person's product and resets the matching birth-date-changed flag. Persons other than the
		/// customer, the partner or the customer's first two children raise a BT_Exception.
		/// </summary>
		private BT_ErfassungsfeldInfo GetGruppeTarifeFuerKompaktRechner(BT_Person person)
		{
			// These two bounds are read only in the care block, where they restrict the first
			// VersicherungssummeOderLeistung value to the range 16 to 80 inclusive before the
			// contribution limits are derived; the formulas there repeat the same numbers as
			// literals.
			int minAgeTarif16 = 16;
			int maxAgeTarif16 = 80;

			// The product is shared by every block below: each block reads its Hat* state and may
			// clear tariffs on it, so later blocks always see what earlier blocks removed.
			var krankenProdukt = this.KrankenProdukt(person);

			// Age at the product start, falling back to the age on the next first of a month. If
			// both are null, every lifted comparison on it below (<, <=, >) yields false, so for
			// example no ZEP80 or ZR hint twins are created.
			int? lebensAlter = person.Lebensalter(krankenProdukt.Beginn_DateTime) ?? person.Lebensalter(Basis.BT_AllgemeineFunktionen.NaechsterMonatsErster());

			SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt produktTag;
			BT_PflegerechnerDaten pflegeTag;
			BT_ErfassungsfeldInfo kvProdukt;
			BT_ErfassungsfeldInfo gruppeTarife;
			// Fills produktTag with the preset product for this age; its Hat* values become the
			// default of each box in AddTo. An unknown start age reaches this call as 0 through
			// GetValueOrDefault.
			BestimmeVoreinstellungen(person.Lebensalter(krankenProdukt.Beginn_DateTime).GetValueOrDefault(), out produktTag, out pflegeTag, out kvProdukt);

			// The root group is chosen by the person's role: customer, partner, or the first or
			// second child of the customer, passed on as 1 or 2. The partner and child tests only
			// run once the earlier roles did not match.
			if (person.PartnerID == this.getKunde().PartnerID)
			{
				gruppeTarife = GetGruppeKundeEfi(person);
			}
			else if (this.getPartner() != null
				&& person.PartnerID == this.getPartner().PartnerID)
			{
				gruppeTarife = GetGruppePartnerEfi(person);
			}
			else if (this.getKunde() != null
					&& this.GetKind(this.getKunde(), 0) != null
					&& this.GetKind(this.getKunde(), 0).PartnerID == person.PartnerID)
			{
				gruppeTarife = GetGruppeKinderEfi(person, 1);
			}
			else if (this.getKunde() != null
					&& this.GetKind(this.getKunde(), 1) != null
					&& this.GetKind(this.getKunde(), 1).PartnerID == person.PartnerID)
			{
				gruppeTarife = GetGruppeKinderEfi(person, 2);
			}
			else
			{
				// Reached for every other person; the message text is fixed and does not identify
				// which person was passed.
				throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Fehler in GetGruppeTarifeFuerKompaktRechner: _personEnum nicht bekannt."));
			}

			// Marks the whole root group as refreshed before any subgroup is added.
			gruppeTarife.AddKennzeichen(BT_Kennzeichen.Aktualisiert);

			// Number of the person's group contract. It stays 0 when there is no
			// Gruppenvertragspartner, and TryParse also leaves 0 when the number is not an
			// integer, so "12a" gives 0. Every IstTarifVersicherbar call below then asks about
			// contract 0.
			int bestandsgruppenID = 0;

			if (person.Gruppenvertragspartner != null)
			{
				Int32.TryParse(person.Gruppenvertragspartner.Gruppenvertragsnummer, out bestandsgruppenID);
			}

			#region AMBU

			// The outpatient group collects the INFORM, AMED, SUH, VORS and PEG boxes, their
			// hidden twins and the rules between them; it is added to the root only after all of
			// its own rules are attached.
			var ambuTarife = GruppeAmbulantEfi();

			BT_ErfassungsfeldInfo<bool?> ambuSuHTarif = null;
			BT_ErfassungsfeldInfo<bool?> ambuZahnTarif = null;
			BT_ErfassungsfeldInfo<bool?> checkPEGVorausUndSuH = null;
			BT_ErfassungsfeldInfo<bool?> informTarif = null;
			// The visible INFORM box. `informTarif` below is its hidden twin holding the combination
			// hint.
			BT_ErfassungsfeldInfo<bool?> checkINFORMFuerAMBU = InformEfi();
			// Every tariff below follows one pattern: PruefeEintrittsalter checks the entry age
			// and receives the hint text to show on failure, IstTarifVersicherbar checks the
			// contract. If either fails, the box is hidden, the tariff cleared on the product and
			// recorded as not set for the person; otherwise a twin is built. AddTo runs in both
			// cases, so the box always belongs to the group.
			bool tarifOK = PruefeEintrittsalter(checkINFORMFuerAMBU, krankenProdukt, BT_Tarif.KV_TARIFE.INFORM, KrankenBasis.Properties.Resources.HinweisOhneTarifAnfrageErforderlich);

			if (!tarifOK || !GruppenvertragTarife.IstTarifVersicherbar(bestandsgruppenID, BT_Tarif.KV_TARIFE.INFORM))
			{
				checkINFORMFuerAMBU.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.INFORM, false);
				SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.INFORM.ToString(), person.PartnerID, false);
			}
			else
			{
				informTarif = InformEfi();
				// The suffix gives the twin its own key, so rules can target box and twin
				// separately although both come from the same factory method.
				informTarif.Schluessel += "_mitINFORMBedingung";
				// The INFORM hint lists PEG, AMED, SG1, SG2 and SZU, the same five partners the
				// INFORM resolution after the hospital group checks and builds client rules for.
				informTarif.AddMeldung(
					BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung),
						String.Format(KrankenBasis.Properties.Resources.FehlerTarifNichtKombinierbar,
							BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.INFORM),
							BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.PEG) + ", "
							+ BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.AMED) + ", "
							+ BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.SG1) + ", "
							+ BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.SG2) + " oder "
							+ BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.SZU))));
				// The twin starts hidden; the INFORM resolution later adds HG5 to it when none of
				// its five partners is selected.
				informTarif.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

				ambuTarife.Add(informTarif);
			}

			// The default comes from the preset product, not from the current product, so it
			// reflects the age-based preset for INFORM.
			checkINFORMFuerAMBU.AddTo(
				ambuTarife /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				produktTag.HatInform(),
				SetWertKompaktRechnerObj);

			BT_ErfassungsfeldInfo<bool?> checkZAHNFuerAMBU = AmedEfi();
			tarifOK = PruefeEintrittsalter(checkZAHNFuerAMBU, krankenProdukt, BT_Tarif.KV_TARIFE.AMED, KrankenBasis.Properties.Resources.HinweisOhneTarifAnfrageErforderlich);

			if (!tarifOK || !GruppenvertragTarife.IstTarifVersicherbar(bestandsgruppenID, BT_Tarif.KV_TARIFE.AMED))
			{
				checkZAHNFuerAMBU.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.AMED, false);
				SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.AMED.ToString(), person.PartnerID, false);
			}
			else
			{
				// Built only when AMED passed both checks; when it stays null, the AMED conflict
				// rules after the PEG box are skipped.
				ambuZahnTarif = AmedEfi();
				ambuZahnTarif.Schluessel += "_mitAMEDBedingung";
				// The hint text depends on the current selection: INFORM and PEG are both named as
				// partners AMED cannot be combined with.
				if (krankenProdukt.HatInform())
				{
					ambuZahnTarif.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung), string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar, BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.AMED), BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.INFORM))));
				}
				if (krankenProdukt.HatPEG())
				{
					// PEG is passed as the raw enum here, not through `TarifIdFuerAusgabe`, so the
					// text shows the enum name.
					ambuZahnTarif.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung), string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar, BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.AMED), BT_Tarif.KV_TARIFE.PEG)));
				}

				ambuZahnTarif.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

				ambuTarife.Add(ambuZahnTarif);
			}

			// Default is the preset AMED state.
			checkZAHNFuerAMBU.AddTo(
				ambuTarife /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				produktTag.HatAMED(),
				SetWertKompaktRechnerObj);


			// Einschnitt SuH mit Ambulant (Zahn)

			BT_ErfassungsfeldInfo<bool?> checkSuH = SuHEfi();
			// SUH uses the same hint text on a failed age check as INFORM and AMED.
			tarifOK = PruefeEintrittsalter(checkSuH, krankenProdukt, BT_Tarif.KV_TARIFE.SUH, KrankenBasis.Properties.Resources.HinweisOhneTarifAnfrageErforderlich);

			if (!tarifOK || !GruppenvertragTarife.IstTarifVersicherbar(bestandsgruppenID, BT_Tarif.KV_TARIFE.SUH))
			{
				checkSuH.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.SUH, false);
				SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.SUH.ToString(), person.PartnerID, false);
			}
			else
			{
				ambuSuHTarif = SuHEfi();
				// The key is assigned in full rather than appended, so this twin's key does not
				// depend on the key SuHEfi returns.
				ambuSuHTarif.Schluessel = "SUHCheckBox_mitSUHBedingung";
				// The SUH hint always names PEG, whatever the current product holds.
				ambuSuHTarif.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung), string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar, BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.SUH), BT_Tarif.KV_TARIFE.PEG)));
				ambuSuHTarif.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				ambuTarife.Add(ambuSuHTarif);
			}

			// With this right, SUH is preset in `produktTag`, so the box defaults to checked.
			// This must run before `AddTo` below, which reads `produktTag.HatSUH()`.
			if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_SonderbehandlungenFamilienschutz))
			{
				produktTag.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.SUH, true);
			}

			checkSuH.AddTo(
				ambuTarife /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				produktTag.HatSUH(),
				SetWertKompaktRechnerObj);


			// VORS has no hidden twin. Only the hide-or-show check applies here.
			BT_ErfassungsfeldInfo<bool?> checkVORAUSFuerAMBU = VorsEfi();
			tarifOK = PruefeEintrittsalter(checkVORAUSFuerAMBU, krankenProdukt, BT_Tarif.KV_TARIFE.VORS, KrankenBasis.Properties.Resources.HinweisOhneTarifAnfrageErforderlich);

			if (!tarifOK || !GruppenvertragTarife.IstTarifVersicherbar(bestandsgruppenID, BT_Tarif.KV_TARIFE.VORS))
			{
				checkVORAUSFuerAMBU.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.VORS, false);
				SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.VORS.ToString(), person.PartnerID, false);
			}

			// VORS takes part in no conflict rule inside this group; it reappears only as one of
			// the adult ZV partners at the end of the method.
			checkVORAUSFuerAMBU.AddTo(
				ambuTarife /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				produktTag.HatVORS(),
				SetWertKompaktRechnerObj);


			// Einschnitt PEG mit allem

			BT_ErfassungsfeldInfo<bool?> checkPEGFuerAlles = PEGEfi();
			// PEG age check; its result is stored before `maxPEG` is read below.
			tarifOK = PruefeEintrittsalter(checkPEGFuerAlles, krankenProdukt, BT_Tarif.KV_TARIFE.PEG, KrankenBasis.Properties.Resources.HinweisOhneTarifAnfrageErforderlich);
			// Maximum entry age for PEG. The dental twins below compare it with `lebensAlter` to
			// decide whether a PEG-related hint exists at all.
			int maxPEG = KrankenEintrittsalter.GetMaxEintrittsalter(AktuellerBenutzer, BT_Tarif.KV_TARIFE.PEG);

			if (!tarifOK || !GruppenvertragTarife.IstTarifVersicherbar(bestandsgruppenID, BT_Tarif.KV_TARIFE.PEG))
			{
				checkPEGFuerAlles.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PEG, false);
				SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.PEG.ToString(), person.PartnerID, false);
			}
			else
			{

				// The PEG twin is the handle for every PEG rule later on: the INFORM, ZEP80 and ZR
				// resolutions and the cross-group PEG rules at the end all test it for null first.
				checkPEGVorausUndSuH = PEGEfi();
				checkPEGVorausUndSuH.Schluessel += "_mitPEGBedingung";
				if (krankenProdukt.HatInform())
				{
					checkPEGVorausUndSuH.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung), string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar, BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.PEG), BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.INFORM))));
				}
				else
				{
					// Without INFORM selected, the hint lists every tariff PEG excludes. With INFORM
					// selected, only the INFORM conflict is named.
					checkPEGVorausUndSuH.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung), string.Format(KrankenBasis.Properties.Resources.FehlerTarifNichtKombinierbar, BT_Tarif.KV_TARIFE.PEG, BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.SUH) + ", " + BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.INFORM) + ", " + BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.AMED) + ", " + BT_Tarif.KV_TARIFE.ZEP80 + " oder " + BT_Tarif.KV_TARIFE.ZR)));
				}
				checkPEGVorausUndSuH.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				// Added hidden; it receives HG5 only in the dental-group resolution, when PEG wins
				// or none of its dental partners nor INFORM is selected.
				ambuTarife.Add(checkPEGVorausUndSuH);
			}

			// Default is the preset PEG state.
			checkPEGFuerAlles.AddTo(
				ambuTarife /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				produktTag.HatPEG(),
				SetWertKompaktRechnerObj);


			// Regelmechanismus für Einschnitt (SUH, AmbuZahn) -> PEG
			if (ambuSuHTarif != null)
			{
				// PEG wins: SUH is deselected and its visible box is flagged with a warning.
				if (krankenProdukt.HatPEG())
				{
					// PEG ist versichert
					checkSuH.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler); // gelb im IE-Tarifkalkulator
					// Clearing SUH on the product here means later checks, such as the ZV partner
					// test at the end, no longer count SUH.
					krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.SUH, false);
					SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.SUH.ToString(), person.PartnerID, false);
				}
				else
				{
					// PEG ist nicht versichert
					ambuSuHTarif.AddKennzeichen(BT_Kennzeichen.HG5); // grün im IE-Tarifkalkulator
				}

				// Client rule: while the PEG box equals true, the visible SUH box gets HG5 and
				// UnbewerteterFehler. Both keys are unqualified because the rule is attached to
				// the group holding both fields.
				BT_DMSchnittstelleErweiterungen.AddBedingung(ambuTarife /* gruppe */, BT_BedingungFabrik.AddKennzeichen(checkPEGFuerAlles.Schluessel, BT_Vergleich.Gleich, true, new List<string> { checkSuH.Schluessel }, new List<BT_Kennzeichen> { BT_Kennzeichen.HG5, BT_Kennzeichen.UnbewerteterFehler }));
				// Counterpart rule: while PEG is not true, the SUH twin gets HG5, as the else
				// branch above does on the server.
				BT_DMSchnittstelleErweiterungen.AddBedingung(ambuTarife /* gruppe */, BT_BedingungFabrik.AddKennzeichen(checkPEGFuerAlles.Schluessel, BT_Vergleich.Ungleich, true, new List<string> { ambuSuHTarif.Schluessel }, new List<BT_Kennzeichen> { BT_Kennzeichen.HG5 }));
			}

			//Regelmechanismus für PEG rechts mit AMBU-Zahn links
			if (ambuZahnTarif != null)
			{
				// AMED loses against both PEG and INFORM. Only PEG, though, gets a client rule here;
				// the INFORM rule comes later in the `informTarif` block.
				if (krankenProdukt.HatPEG() || krankenProdukt.HatInform())
				{
					// With PEG or INFORM selected, AMED is cleared here, so the INFORM resolution
					// after the hospital group no longer finds AMED among INFORM's partners.
					checkZAHNFuerAMBU.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
					krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.AMED, false);
					SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.AMED.ToString(), person.PartnerID, false);
				}
				else
				{
					ambuZahnTarif.AddKennzeichen(BT_Kennzeichen.HG5);
				}

				// Same rule pair as for SUH: PEG true flags the visible AMED box, PEG not true
				// marks the AMED twin with HG5.
				BT_DMSchnittstelleErweiterungen.AddBedingung(ambuTarife /* gruppe */, BT_BedingungFabrik.AddKennzeichen(checkPEGFuerAlles.Schluessel, BT_Vergleich.Gleich, true, new List<string> { checkZAHNFuerAMBU.Schluessel }, new List<BT_Kennzeichen> { BT_Kennzeichen.HG5, BT_Kennzeichen.UnbewerteterFehler }));
				BT_DMSchnittstelleErweiterungen.AddBedingung(ambuTarife /* gruppe */, BT_BedingungFabrik.AddKennzeichen(checkPEGFuerAlles.Schluessel, BT_Vergleich.Ungleich, true, new List<string> { ambuZahnTarif.Schluessel }, new List<BT_Kennzeichen> { BT_Kennzeichen.HG5 }));
			}

			gruppeTarife.Add(ambuTarife);

			#endregion



			#region ZAHN

			// Dental group with ZEP80, ZR and ZV. Of the twin variables, the *Info pair carries
			// the ZEP80/ZR conflict, the *Info2 pair the PEG conflict and `checkZVFuerZahnZVislZZ`
			// the ZV combination requirement. Each stays null when its condition fails, and every
			// later rule block tests for null first.
			BT_ErfassungsfeldInfo<bool?> zahn = GruppeZahnEfi();
			BT_ErfassungsfeldInfo<bool?> checkZVFuerZahnZVislZZ = null;
			BT_ErfassungsfeldInfo<bool?> zahnPEG80Info = null;
			BT_ErfassungsfeldInfo<bool?> zahnZRInfo = null;
			BT_ErfassungsfeldInfo<bool?> zahnPEG80Info2 = null;
			BT_ErfassungsfeldInfo<bool?> zahnZRInfo2 = null;

			// Einschnitt PEG80/ZR mit allen Basis-Tarifen

			BT_ErfassungsfeldInfo<bool?> zahnPEG80 = ZEP80Efi();
			tarifOK = PruefeEintrittsalter(zahnPEG80, krankenProdukt, BT_Tarif.KV_TARIFE.ZEP80, KrankenBasis.Properties.Resources.HinweisOhneTarifAnfrageErforderlich);
			// Maximum entry age for ZEP80. Below it, the ZEP80/ZR mutual hint twins are
			// created.
			int maxAlter = KrankenEintrittsalter.GetMaxEintrittsalter(AktuellerBenutzer, BT_Tarif.KV_TARIFE.ZEP80);

			if (!tarifOK || !GruppenvertragTarife.IstTarifVersicherbar(bestandsgruppenID, BT_Tarif.KV_TARIFE.ZEP80))
			{
				zahnPEG80.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.ZEP80, false);
				SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.ZEP80.ToString(), person.PartnerID, false);
			}
			else
			{
				// Strict less-than: a person exactly at `maxAlter` gets no twin, and neither does
				// a null age, so the ZEP80/ZR rule block further down is then skipped.
				if (lebensAlter < maxAlter)
				{
					zahnPEG80Info = ZEP80Efi();
					zahnPEG80Info.Schluessel += "_mitZahnBedingung";

					zahnPEG80Info.AddMeldung(
					BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung),
						String.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar, BT_Tarif.KV_TARIFE.ZEP80, BT_Tarif.KV_TARIFE.ZR)));
					zahnPEG80Info.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

					zahn.Add(zahnPEG80Info);
				}
				// The PEG hint twin exists only when the person is still young enough to take PEG.
				// Otherwise the conflict cannot arise.
				if (lebensAlter < maxPEG)
				{
					zahnPEG80Info2 = ZEP80Efi();
					zahnPEG80Info2.Schluessel += "_mitPEGBedingung";

					zahnPEG80Info2.AddMeldung(
					BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung),
						String.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar, BT_Tarif.KV_TARIFE.ZEP80, BT_Tarif.KV_TARIFE.PEG)));
					zahnPEG80Info2.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

					zahn.Add(zahnPEG80Info2);
				}
			}

			// Familienschutz right presets ZEP80 so its box defaults to checked. It must come
			// before `AddTo`.
			if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_SonderbehandlungenFamilienschutz))
			{
				produktTag.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.ZEP80, true);
			}

			// Default is the preset ZEP80 state, set above when the Familienschutz right is
			// present.
			zahnPEG80.AddTo(
				zahn /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				produktTag.HatZEP80(),
				SetWertKompaktRechnerObj);


			BT_ErfassungsfeldInfo<bool?> zahnZR = ZREfi();
			// Unlike the other tariffs, a failed age check for ZR uses the "not calculable"
			// text.
			tarifOK = PruefeEintrittsalter(zahnZR, krankenProdukt, BT_Tarif.KV_TARIFE.ZR, KrankenBasis.Properties.Resources.FehlerTarifNichtUeberCalneDexRechenbar);


			if (!tarifOK || !GruppenvertragTarife.IstTarifVersicherbar(bestandsgruppenID, BT_Tarif.KV_TARIFE.ZR))
			{
				zahnZR.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.ZR, false);
				SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.ZR.ToString(), person.PartnerID, false);
			}
			else
			{
				// The same two age comparisons as for ZEP80, so when both tariffs are allowed, the
				// ZR twins exist for exactly the ages the ZEP80 twins do.
				if (lebensAlter < maxAlter)
				{
					zahnZRInfo = ZREfi();
					zahnZRInfo.Schluessel += "_mitZahnBedingung";

					zahnZRInfo.AddMeldung(
					BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung),
						String.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar, BT_Tarif.KV_TARIFE.ZR, BT_Tarif.KV_TARIFE.ZEP80)));
					zahnZRInfo.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

					zahn.Add(zahnZRInfo);
				}
				if (lebensAlter < maxPEG)
				{
					zahnZRInfo2 = ZREfi();
					zahnZRInfo2.Schluessel += "_mitPEGBedingung";

					zahnZRInfo2.AddMeldung(
					BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung),
						String.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar, BT_Tarif.KV_TARIFE.ZR, BT_Tarif.KV_TARIFE.PEG)));
					zahnZRInfo2.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

					zahn.Add(zahnZRInfo2);
				}
			}
			// Default is the preset ZR state; no Familienschutz preset applies to ZR.
			zahnZR.AddTo(
				zahn /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				produktTag.HatZR(),
				SetWertKompaktRechnerObj);


			// ZV uses the not-calculable text on a failed age check, like ZR.
			BT_ErfassungsfeldInfo<bool?> zahnZV = ZVEfi();
			tarifOK = PruefeEintrittsalter(zahnZV, krankenProdukt, BT_Tarif.KV_TARIFE.ZV, KrankenBasis.Properties.Resources.FehlerTarifNichtUeberCalneDexRechenbar);


			if (!tarifOK || !GruppenvertragTarife.IstTarifVersicherbar(bestandsgruppenID, BT_Tarif.KV_TARIFE.ZV))
			{
				zahnZV.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.ZV, false);
				SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.ZV.ToString(), person.PartnerID, false);
			}
			else
			{
				// Auswahl Zahn
				checkZVFuerZahnZVislZZ = ZVEfi();
				// This twin carries the "only in combination" hint. Its conflict is resolved at
				// the very end of the method, because ZV's partners lie in two groups.
				checkZVFuerZahnZVislZZ.Schluessel += "_mitKombiBedingung";

				// Up to age 17, including null age, ZV combines only with the dental and PEG
				// tariffs. Adults may also combine it with AMED, VORS and SUH. The same split
				// is applied at the end of the method.
				if (lebensAlter <= 17)
				{
					checkZVFuerZahnZVislZZ.AddMeldung(
						BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung),
							String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerTarifNurInKombi, BT_Tarif.KV_TARIFE.ZV, BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.PEG) + ", " + BT_Tarif.KV_TARIFE.ZEP80 + ", " + BT_Tarif.KV_TARIFE.ZR)));
				}
				else
				{
					checkZVFuerZahnZVislZZ.AddMeldung(
						BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung),
							String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerTarifNurInKombi, BT_Tarif.KV_TARIFE.ZV, BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.AMED) + ", " + BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.VORS) + ", " + BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.SUH) + ", " + BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.PEG) + ", " + BT_Tarif.KV_TARIFE.ZEP80 + ", " + BT_Tarif.KV_TARIFE.ZR)));
				}
				checkZVFuerZahnZVislZZ.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

				zahn.Add(checkZVFuerZahnZVislZZ);
			}

			// Familienschutz right presets ZV as checked.
			if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_SonderbehandlungenFamilienschutz))
			{
				produktTag.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.ZV, true);
			}
			// Default is the preset ZV state, set above when the Familienschutz right is present.
			zahnZV.AddTo(
				zahn /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				produktTag.HatZV(),
				SetWertKompaktRechnerObj);

			// INFORM excludes PEG. This runs after the dental boxes were added, so the state read
			// from the product is complete.
			if (krankenProdukt.HatInform() && checkPEGVorausUndSuH != null)
			{
				// Trace: with INFORM and PEG selected and nothing else, the AMED step earlier
				// cleared nothing, here PEG is cleared and its box flagged, and the later INFORM
				// check finds none of its five partners, so INFORM stays and its twin gets HG5.
				checkPEGFuerAlles.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
				krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PEG, false);
				SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.PEG.ToString(), person.PartnerID, false);
			}

			// PEG against ZEP80 and ZR spans the outpatient and dental groups, so the rules below
			// are attached to the root group and use keys of the form "group.field".
			if (checkPEGVorausUndSuH != null)
			{
				if (zahnPEG80Info2 != null)
				{
					// PEG wins over ZEP80. The second check below then catches the case where
					// ZEP80 still remains selected.
					if (krankenProdukt.HatPEG())
					{
						// Trace with PEG and ZEP80 selected: ZEP80 is cleared and its box flagged
						// here, so HatZEP80 below is false. The PEG twin then gets HG5 only if
						// neither ZR nor INFORM is selected.
						zahnPEG80.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
						krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.ZEP80, false);
						SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.ZEP80.ToString(), person.PartnerID, false);
					}
					else
					{
						zahnPEG80Info2.AddKennzeichen(BT_Kennzeichen.HG5);
					}

					if (krankenProdukt.HatZEP80())
					{
						// Reached only when PEG was not selected, since a selected PEG has just
						// cleared ZEP80; the PEG box is then flagged as the losing side.
						checkPEGFuerAlles.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
						krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PEG, false);
						SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.PEG.ToString(), person.PartnerID, false);
					}
					else if (!krankenProdukt.HatZR() && !krankenProdukt.HatInform())
					{
						checkPEGVorausUndSuH.AddKennzeichen(BT_Kennzeichen.HG5);
					}

					// GruppeAmbulantEfi and GruppeZahnEfi are called again only to read the group
					// keys for the qualified names.
					BT_DMSchnittstelleErweiterungen.AddBedingung(gruppeTarife, BT_BedingungFabrik.AddKennzeichen(GruppeAmbulantEfi().Schluessel + "." + checkPEGFuerAlles.Schluessel, BT_Vergleich.Gleich, true, new List<string> { GruppeZahnEfi().Schluessel + "." + zahnPEG80.Schluessel }, new List<BT_Kennzeichen> { BT_Kennzeichen.HG5, BT_Kennzeichen.UnbewerteterFehler }));
					BT_DMSchnittstelleErweiterungen.AddBedingung(gruppeTarife, BT_BedingungFabrik.AddKennzeichen(GruppeAmbulantEfi().Schluessel + "." + checkPEGFuerAlles.Schluessel, BT_Vergleich.Ungleich, true, new List<string> { GruppeZahnEfi().Schluessel + "." + zahnPEG80Info2.Schluessel }, new List<BT_Kennzeichen> { BT_Kennzeichen.HG5 }));
				}

				// Same two-step resolution for ZR. With PEG, ZEP80 and ZR all selected, the block
				// above clears ZEP80 and this one clears ZR, so PEG survives.
				if (zahnZRInfo2 != null)
				{
					if (krankenProdukt.HatPEG())
					{
						zahnZR.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
						krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.ZR, false);
						SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.ZR.ToString(), person.PartnerID, false);
					}
					else
					{
						zahnZRInfo2.AddKennzeichen(BT_Kennzeichen.HG5);
					}

					if (krankenProdukt.HatZR())
					{
						checkPEGFuerAlles.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
						krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PEG, false);
						SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.PEG.ToString(), person.PartnerID, false);
					}
					else if (!krankenProdukt.HatZEP80() && !krankenProdukt.HatInform())
					{
						checkPEGVorausUndSuH.AddKennzeichen(BT_Kennzeichen.HG5);
					}

					// Qualified-key rule pair as for ZEP80: PEG true flags the ZR box, PEG not
					// true marks the ZR twin with HG5.
					BT_DMSchnittstelleErweiterungen.AddBedingung(gruppeTarife, BT_BedingungFabrik.AddKennzeichen(GruppeAmbulantEfi().Schluessel + "." + checkPEGFuerAlles.Schluessel, BT_Vergleich.Gleich, true, new List<string> { GruppeZahnEfi().Schluessel + "." + zahnZR.Schluessel }, new List<BT_Kennzeichen> { BT_Kennzeichen.HG5, BT_Kennzeichen.UnbewerteterFehler }));
					BT_DMSchnittstelleErweiterungen.AddBedingung(gruppeTarife, BT_BedingungFabrik.AddKennzeichen(GruppeAmbulantEfi().Schluessel + "." + checkPEGFuerAlles.Schluessel, BT_Vergleich.Ungleich, true, new List<string> { GruppeZahnEfi().Schluessel + "." + zahnZRInfo2.Schluessel }, new List<BT_Kennzeichen> { BT_Kennzeichen.HG5 }));
				}
			}

			// ZEP80 and ZR exclude each other. Both twins must exist, which needs age below
			// `maxAlter`.
			if (zahnZRInfo != null && zahnPEG80Info != null)
			{
				// When both were preselected, ZEP80 wins: ZR is dropped first, so the `HatZR()`
				// check below finds it cleared.
				if (krankenProdukt.HatZEP80())
				{
					zahnZR.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
					krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.ZR, false);
					SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.ZR.ToString(), person.PartnerID, false);
				}
				else
				{
					zahnZRInfo.AddKennzeichen(BT_Kennzeichen.HG5);
				}

				if (krankenProdukt.HatZR())
				{
					zahnPEG80.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
					krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.ZEP80, false);
					SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.ZEP80.ToString(), person.PartnerID, false);
				}
				else
				{
					zahnPEG80Info.AddKennzeichen(BT_Kennzeichen.HG5);
				}

				// Four client rules on the dental group: each of ZEP80 and ZR flags the other's
				// box while it is true and marks the other's twin with HG5 while it is not.
				BT_DMSchnittstelleErweiterungen.AddBedingung(zahn /* gruppe */, BT_BedingungFabrik.AddKennzeichen(zahnPEG80.Schluessel, BT_Vergleich.Gleich, true, new List<string> { zahnZR.Schluessel }, new List<BT_Kennzeichen> { BT_Kennzeichen.HG5, BT_Kennzeichen.UnbewerteterFehler }));
				BT_DMSchnittstelleErweiterungen.AddBedingung(zahn /* gruppe */, BT_BedingungFabrik.AddKennzeichen(zahnZR.Schluessel, BT_Vergleich.Gleich, true, new List<string> { zahnPEG80.Schluessel }, new List<BT_Kennzeichen> { BT_Kennzeichen.HG5, BT_Kennzeichen.UnbewerteterFehler }));
				BT_DMSchnittstelleErweiterungen.AddBedingung(zahn /* gruppe */, BT_BedingungFabrik.AddKennzeichen(zahnPEG80.Schluessel, BT_Vergleich.Ungleich, true, new List<string> { zahnZRInfo.Schluessel }, new List<BT_Kennzeichen> { BT_Kennzeichen.HG5 }));
				BT_DMSchnittstelleErweiterungen.AddBedingung(zahn /* gruppe */, BT_BedingungFabrik.AddKennzeichen(zahnZR.Schluessel, BT_Vergleich.Ungleich, true, new List<string> { zahnPEG80Info.Schluessel }, new List<BT_Kennzeichen> { BT_Kennzeichen.HG5 }));
			}

			gruppeTarife.Add(zahn);

			#endregion


			#region GruppeStationaer

			// Hospital group with SG1, SG2, SZU, the KHT yes/no box and the KHT daily rate.
			BT_ErfassungsfeldInfo<bool?> stationaer = GruppeStationaerEfi();
			// Hidden twin of SG1. It is null when SG1 is not allowed, and the SG1 rules below
			// are skipped then.
			BT_ErfassungsfeldInfo<bool?> checkSGZUSG2Info = null;

			BT_ErfassungsfeldInfo<bool?> checkSG1FuerStationaer = SG1Efi();
			tarifOK = PruefeEintrittsalter(checkSG1FuerStationaer, krankenProdukt, BT_Tarif.KV_TARIFE.SG1, KrankenBasis.Properties.Resources.HinweisOhneTarifAnfrageErforderlich);

			if (!tarifOK || !GruppenvertragTarife.IstTarifVersicherbar(bestandsgruppenID, BT_Tarif.KV_TARIFE.SG1))
			{
				checkSG1FuerStationaer.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.SG1, false);
				SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.SG1.ToString(), person.PartnerID, false);
			}
			else
			{

				// The SG1 twin's key ends in _mitSZUSG2Bedingung; its hint depends on whether
				// INFORM is currently selected.
				checkSGZUSG2Info = SG1Efi();
				checkSGZUSG2Info.Schluessel += "_mitSZUSG2Bedingung";
				if (krankenProdukt.HatInform())
				{
					checkSGZUSG2Info.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung), String.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar, BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.SG1), BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.INFORM))));
				}
				else
				{
					// Without INFORM, the hint lists SZU and SG1 as not combinable with SG2.
					string tmpHinweis = String.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar, BT_Tarif.KV_TARIFE.SZU + ", " + BT_Tarif.KV_TARIFE.SG1, BT_Tarif.KV_TARIFE.SG2);
					checkSGZUSG2Info.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung), tmpHinweis));
				}

				checkSGZUSG2Info.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				stationaer.Add(checkSGZUSG2Info);
			}



			// Default is the preset SG1 state.
			checkSG1FuerStationaer.AddTo(
				stationaer /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				produktTag.HatSG1(),
				SetWertKompaktRechnerObj);

			BT_ErfassungsfeldInfo<bool?> checkKTTagegeldZUSGI = null;

			// Despite the variable names, this is the SG2 box (`SG2Efi`), and
			// `checkKTTagegeldZUSGI` is its twin.
			BT_ErfassungsfeldInfo<bool?> checkSGZUSG1 = SG2Efi();
			tarifOK = PruefeEintrittsalter(checkSGZUSG1, krankenProdukt, BT_Tarif.KV_TARIFE.SG2, KrankenBasis.Properties.Resources.HinweisOhneTarifAnfrageErforderlich);

			if (!tarifOK || !GruppenvertragTarife.IstTarifVersicherbar(bestandsgruppenID, BT_Tarif.KV_TARIFE.SG2))
			{
				checkSGZUSG1.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.SG2, false);
				SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.SG2.ToString(), person.PartnerID, false);
			}
			else
			{

				checkKTTagegeldZUSGI = SG2Efi();
				checkKTTagegeldZUSGI.Schluessel += "_mitSZUSG1Bedingung";
				if (krankenProdukt.HatInform())
				{
					checkKTTagegeldZUSGI.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung), string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar, BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.SG2), BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.INFORM))));
				}
				else
				{
					// Without INFORM this twin carries the same text as the SG1 twin: SZU and SG1
					// named as not combinable with SG2.
					checkKTTagegeldZUSGI.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung), string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar, BT_Tarif.KV_TARIFE.SZU + ", " + BT_Tarif.KV_TARIFE.SG1, BT_Tarif.KV_TARIFE.SG2)));

				}

				checkKTTagegeldZUSGI.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				stationaer.Add(checkKTTagegeldZUSGI);
			}

			checkSGZUSG1.AddTo(
				stationaer /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				produktTag.HatSG2(),
				SetWertKompaktRechnerObj);


			// SZU has no entry-age check, only the group contract check. `checkSZG` is its
			// twin.
			BT_ErfassungsfeldInfo<bool?> checkZUSG = SZUEfi();

			// The twin is created whether or not SZU is allowed, so `checkSZG` is never null; it
			// is added to the group only in the allowed branch below.
			var checkSZG = SZUEfi();

			if (!GruppenvertragTarife.IstTarifVersicherbar(bestandsgruppenID, BT_Tarif.KV_TARIFE.SZU))
			{
				checkZUSG.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.SZU, false);
				SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.SZU.ToString(), person.PartnerID, false);
				// In this branch the box is added with Add instead of AddTo, so no getter, default
				// or setter is attached to it.
				stationaer.Add(checkZUSG);
			}
			else
			{
				// The allowed SZU box is added through AddTo before its twin, the reverse of the
				// other tariffs, where the twin is added first.
				checkZUSG.AddTo(
					stationaer /* gruppe */,
					krankenProdukt,
					GetWertKompaktRechnerObj,
					produktTag.HatSZU(),
					SetWertKompaktRechnerObj);

				checkSZG.Schluessel += "_mitSG1SG2Bedingung";
				if (krankenProdukt.HatInform())
				{
					checkSZG.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung), String.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar, BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.SZU), BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.INFORM))));
				}
				else
				{
					string tmpHinweis = String.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar, BT_Tarif.KV_TARIFE.SZU + ", " + BT_Tarif.KV_TARIFE.SG1, BT_Tarif.KV_TARIFE.SG2);
					checkSZG.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung), tmpHinweis));
				}

				checkSZG.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				stationaer.Add(checkSZG);
			}

			int tagesSatz;
			// Age up to 16 uses the child preset, otherwise the adult preset. Null age counts as
			// adult. Without a preset KHT daily rate it is GetEvradorStandard's, 0 (50 is its age).
			if (lebensAlter <= 16)
			{
				tagesSatz = VoreinstellungProduktKinder.HoleTagegeld(BT_Tarif.KV_TARIFE.KHT) ?? GetEvradorStandard(BT_Tarif.KV_TARIFE.KHT, 50);
			}
			else
			{
				tagesSatz = VoreinstellungProduktErwachsene.HoleTagegeld(BT_Tarif.KV_TARIFE.KHT) ?? GetEvradorStandard(BT_Tarif.KV_TARIFE.KHT, 50);
			}

			BT_ErfassungsfeldInfo<bool?> checkKTJN = KhtJNEfi();
			// The KHT yes/no box always starts unchecked. The preset product is not consulted.
			checkKTJN.StandardWert = false;
			tarifOK = PruefeEintrittsalter(checkKTJN, krankenProdukt, BT_Tarif.KV_TARIFE.KHT, KrankenBasis.Properties.Resources.HinweisOhneTarifAnfrageErforderlich);

			if (!tarifOK || !GruppenvertragTarife.IstTarifVersicherbar(bestandsgruppenID, BT_Tarif.KV_TARIFE.KHT))
			{
				checkKTJN.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.KHT, false);
				SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.KHT.ToString(), person.PartnerID, false);
			}

			// The default passed is the StandardWert false set above, not a preset value.
			checkKTJN.AddTo(
				stationaer /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				checkKTJN.StandardWert,
				SetWertKompaktRechnerObj);

			// The daily-rate field exists only when KHT is allowed by the group contract. It is
			// hidden while the yes/no box is not checked, both now and through the client rule
			// below.
			if (GruppenvertragTarife.IstTarifVersicherbar(bestandsgruppenID, BT_Tarif.KV_TARIFE.KHT))
			{
				// The rate field is built for the person's age; its key is the target of the
				// client rule below.
				BT_ErfassungsfeldInfo<int?> checkTTarif5 = BT_KrankenEfiFactory.KrankenhausTagessatzEfi(lebensAlter);
				checkTTarif5.AnzeigeText = "Tagessatz";
				checkTTarif5.UpdateNoetig = false;
				checkTTarif5.PflichtFeld = false;
				checkTTarif5.Kennzeichen = BT_Kennzeichen.AlsSchalter;

				// If the yes/no box does not currently read true, the rate field is hidden, its
				// setter disabled and its required flag dropped right away.
				if (BT_DMSchnittstelleErweiterungen.WertBool(checkKTJN) != true)
				{
					BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(checkTTarif5);
				}

				// The default rate is `tagesSatz`, taken from the child or adult preset.
				checkTTarif5.AddTo(
					stationaer /* gruppe */,
					krankenProdukt,
					GetWertKompaktRechnerObj,
					tagesSatz,
					SetWertKompaktRechnerObj);
				// The same state as a client rule: while the yes/no box is not equal to the string
				// form of true, the rate field is hidden without calling its setter.
				BT_DMSchnittstelleErweiterungen.AddBedingung(stationaer /* gruppe */, BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert(checkKTJN.Schluessel, BT_Vergleich.Ungleich, true.ToString(), new List<string> { checkTTarif5.Schluessel }));
			}

			// INFORM excludes PEG, AMED, SG1, SG2 and SZU. Both sides are resolved here, after the
			// hospital group, because two of the partners live there.
			if (informTarif != null)
			{
				if (krankenProdukt.HatPEG() || krankenProdukt.HatAMED() || krankenProdukt.HatSG1() || krankenProdukt.HatSG2() || krankenProdukt.HatSZU())
				{
					// Reached after the PEG and AMED resolutions, so only partners that survived
					// them count here. Any one of the five keeps INFORM out: INFORM is cleared and
					// its visible box flagged.
					checkINFORMFuerAMBU.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
					krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.INFORM, false);
					SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.INFORM.ToString(), person.PartnerID, false);
				}
				else
				{
					informTarif.AddKennzeichen(BT_Kennzeichen.HG5);
				}

				// For each of the five partners: checked means the INFORM box gets a warning, and
				// unchecked means the INFORM twin gets KeineWarnung. The rules are attached to the
				// outpatient group, so unqualified keys are used, including for the hospital
				// fields.
				foreach (var item in new[] { checkPEGFuerAlles, checkZAHNFuerAMBU, checkSG1FuerStationaer, checkSGZUSG1, checkZUSG })
				{
					BT_DMSchnittstelleErweiterungen.AddBedingung(ambuTarife, BT_BedingungFabrik.AddKennzeichen(item.Schluessel, BT_Vergleich.Gleich, true, new List<string> { checkINFORMFuerAMBU.Schluessel }, new List<BT_Kennzeichen> { BT_Kennzeichen.HG5, BT_Kennzeichen.UnbewerteterFehler }));
					BT_DMSchnittstelleErweiterungen.AddBedingung(ambuTarife, BT_BedingungFabrik.AddKennzeichen(item.Schluessel, BT_Vergleich.Ungleich, true, new List<string> { informTarif.Schluessel }, new List<BT_Kennzeichen> { BT_Kennzeichen.HG5 }));
				}
			}

			// SZU loses against SG1, SG2 and INFORM: it is deselected and its box flagged.
			if (krankenProdukt.HatSG1() || krankenProdukt.HatSG2() || krankenProdukt.HatInform())
			{
				// Unlike the other conflict branches, the losing SZU box gets HG5 rather than
				// UnbewerteterFehler.
				krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.SZU, false);
				SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.SZU.ToString(), person.PartnerID, false);
				checkZUSG.AddKennzeichen(BT_Kennzeichen.HG5);
			}
			else
			{
				checkSZG.AddKennzeichen(BT_Kennzeichen.HG5);
			}

			{
				// Client rules for SZU on the root group: SG1 true or SG2 true hides the SZU box
				// (Oder), while SG1 and SG2 both not true hides the SZU twin (Und). At any moment
				// exactly one of the two is visible.
				var bedingungen = new List<BT_EfiBedingung>();
				bedingungen.Add(new BT_EfiBedingung(stationaer.Schluessel + "." + checkSG1FuerStationaer.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, true.ToString()));

				if (checkSGZUSG1 != null)
				{
					bedingungen.Add(new BT_EfiBedingung(stationaer.Schluessel + "." + checkSGZUSG1.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, true.ToString()));
				}

				var bedingungen2 = new List<BT_EfiBedingung>();
				bedingungen2.Add(new BT_EfiBedingung(stationaer.Schluessel + "." + checkSG1FuerStationaer.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, true.ToString()));

				if (checkSGZUSG1 != null)
				{
					bedingungen2.Add(new BT_EfiBedingung(stationaer.Schluessel + "." + checkSGZUSG1.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, true.ToString()));
				}

				var hasS = new List<string>();
				hasS.Add(stationaer.Schluessel + "." + checkZUSG.Schluessel);
				var hasnS = new List<string>();
				hasnS.Add(stationaer.Schluessel + "." + checkSZG.Schluessel);
				BT_DMSchnittstelleErweiterungen.AddBedingung(gruppeTarife, BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufen(BT_Verknuepfung.Oder, bedingungen, hasS));
				BT_DMSchnittstelleErweiterungen.AddBedingung(gruppeTarife, BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufen(BT_Verknuepfung.Und, bedingungen2, hasnS));
			}

			// Same pattern for SG1 against SZU, SG2 and INFORM. It only applies when the SG1
			// twin exists.
			if (checkSGZUSG2Info != null)
			{
				if (krankenProdukt.HatSZU() || krankenProdukt.HatSG2() || krankenProdukt.HatInform())
				{
					krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.SG1, false);
					SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.SG1.ToString(), person.PartnerID, false);
					checkSG1FuerStationaer.AddKennzeichen(BT_Kennzeichen.HG5);
				}
				else
				{
					checkSGZUSG2Info.AddKennzeichen(BT_Kennzeichen.HG5);
				}

				// Same pair for SG1: SZU or SG2 true hides the SG1 box, and both not true hides
				// the SG1 twin.
				var bedingungen = new List<BT_EfiBedingung>();
				bedingungen.Add(new BT_EfiBedingung(stationaer.Schluessel + "." + checkZUSG.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, true.ToString()));

				if (checkSGZUSG1 != null)
				{
					bedingungen.Add(new BT_EfiBedingung(stationaer.Schluessel + "." + checkSGZUSG1.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, true.ToString()));
				}

				var bedingungen2 = new List<BT_EfiBedingung>();
				bedingungen2.Add(new BT_EfiBedingung(stationaer.Schluessel + "." + checkZUSG.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, true.ToString()));

				if (checkSGZUSG1 != null)
				{
					bedingungen2.Add(new BT_EfiBedingung(stationaer.Schluessel + "." + checkSGZUSG1.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, true.ToString()));
				}

				var hasSG = new List<string>();
				hasSG.Add(stationaer.Schluessel + "." + checkSG1FuerStationaer.Schluessel);
				var hasnSG = new List<string>();
				hasnSG.Add(stationaer.Schluessel + "." + checkSGZUSG2Info.Schluessel);
				BT_DMSchnittstelleErweiterungen.AddBedingung(gruppeTarife, BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufen(BT_Verknuepfung.Oder, bedingungen, hasSG));
				BT_DMSchnittstelleErweiterungen.AddBedingung(gruppeTarife, BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufen(BT_Verknuepfung.Und, bedingungen2, hasnSG));
			}

			// Same pattern for SG2 against SZU and SG1. It needs both the box and its twin.
			if (checkSGZUSG1 != null && checkKTTagegeldZUSGI != null)
			{
				if (krankenProdukt.HatSZU() || krankenProdukt.HatSG1() || krankenProdukt.HatInform())
				{
					krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.SG2, false);
					SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.SG2.ToString(), person.PartnerID, false);
					checkSGZUSG1.AddKennzeichen(BT_Kennzeichen.HG5);
				}
				else
				{
					checkKTTagegeldZUSGI.AddKennzeichen(BT_Kennzeichen.HG5);
				}

				// Same pair for SG2, with SZU and SG1 as the partners; both are always present
				// here, so no null tests are needed.
				var bedingungen = new List<BT_EfiBedingung>();
				bedingungen.Add(new BT_EfiBedingung(stationaer.Schluessel + "." + checkZUSG.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, true.ToString()));
				bedingungen.Add(new BT_EfiBedingung(stationaer.Schluessel + "." + checkSG1FuerStationaer.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, true.ToString()));

				var bedingungen2 = new List<BT_EfiBedingung>();
				bedingungen2.Add(new BT_EfiBedingung(stationaer.Schluessel + "." + checkZUSG.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, true.ToString()));
				bedingungen2.Add(new BT_EfiBedingung(stationaer.Schluessel + "." + checkSG1FuerStationaer.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, true.ToString()));

				var hasS = new List<string>();
				hasS.Add(stationaer.Schluessel + "." + checkSGZUSG1.Schluessel);
				var hasnS = new List<string>();
				hasnS.Add(stationaer.Schluessel + "." + checkKTTagegeldZUSGI.Schluessel);
				BT_DMSchnittstelleErweiterungen.AddBedingung(gruppeTarife, BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufen(BT_Verknuepfung.Oder, bedingungen, hasS));
				BT_DMSchnittstelleErweiterungen.AddBedingung(gruppeTarife, BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufen(BT_Verknuepfung.Und, bedingungen2, hasnS));
			}

			gruppeTarife.Add(stationaer);

			#endregion

			#region Krankengeld

			// The daily sickness group holds only the TA6 box.
			BT_ErfassungsfeldInfo<bool?> krankengeld = GruppeKrankentagegeldEfi();
			BT_ErfassungsfeldInfo<bool?> checkAllgAus = TA6Efi();
			tarifOK = PruefeEintrittsalter(checkAllgAus, krankenProdukt, BT_Tarif.KV_TARIFE.TA6, KrankenBasis.Properties.Resources.HinweisOhneTarifAnfrageErforderlich);

			if (!tarifOK || !GruppenvertragTarife.IstTarifVersicherbar(bestandsgruppenID, BT_Tarif.KV_TARIFE.TA6))
			{
				checkAllgAus.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				// Two overloads record the TA6 deselection: one takes the enum and person, the
				// other the string and id.
				SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.TA6, person, false);
				krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.TA6, false);
				SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.TA6.ToString(), person.PartnerID, false);
			}

			// Familienschutz right presets TA6 with daily rate 15.
			if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_SonderbehandlungenFamilienschutz))
			{
				produktTag.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.TA6, true);
				produktTag.SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.TA6, 15, 1);
			}

			// Default is the preset TA6 state, set above when the Familienschutz right is present.
			checkAllgAus.AddTo(
				krankengeld /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				produktTag.HatTA6(),
				SetWertKompaktRechnerObj);

			gruppeTarife.Add(krankengeld);

			#endregion

			#region Pflege

			// Care group with NPV, the PTF yes/no box and its inputs, and PTS.
			BT_ErfassungsfeldInfo<bool?> pflege = GruppePflegeEfi();

			bool einschnittBeginn = false;

			// True only when a product with a start date exists and that date lies before
			// MinVersicherungsBeginnPflege; a missing product or date leaves it false.
			if (krankenProdukt != null && krankenProdukt.Beginn_DateTime != null
				&& krankenProdukt.Beginn_DateTime < BT_KrankenBegrenzungen.MinVersicherungsBeginnPflege)
			{
				einschnittBeginn = true;
			}

			if (einschnittBeginn)
			{
				// With an early start, the care group loses its bold display.
				pflege.RemoveKennzeichen(BT_Kennzeichen.AnzeigeFett);
			}

			BT_ErfassungsfeldInfo<bool?> checkNPV = NPVEfi();

			// When the start date is too early, the age check is skipped. `tarifOK` still holds
			// the TA6 result, but `einschnittBeginn` alone hides NPV in the next condition.
			if (einschnittBeginn)
			{
				BT_DMSchnittstelleErweiterungen.AddMeldung(checkNPV, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung), "Pflegetarife können nur mit Beginn ab 01.01.2017 ausgewählt werden"));
			}
			else
			{
				tarifOK = PruefeEintrittsalter(checkNPV, krankenProdukt, BT_Tarif.KV_TARIFE.NPV, KrankenBasis.Properties.Resources.HinweisOhneTarifAnfrageErforderlich);
			}


			if (!tarifOK || einschnittBeginn || !GruppenvertragTarife.IstTarifVersicherbar(bestandsgruppenID, BT_Tarif.KV_TARIFE.NPV))
			{
				checkNPV.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.NPV, false);
				SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.NPV.ToString(), person.PartnerID, false);
				// A hidden NPV also loses its bold display.
				checkNPV.RemoveKennzeichen(BT_Kennzeichen.AnzeigeFett);
			}

			// NPV requires monthly payment. Any other payment mode hides and deselects it, even
			// if everything else allowed it.
			if (krankenProdukt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Monatlich_8)
			{
				BT_DMSchnittstelleErweiterungen.AddMeldung(checkNPV, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung), String.Format(KrankenBasis.Properties.Resources.HinweisTarifXnurBeiZahlweiseY, BT_Tarif.KV_TARIFE.NPV, "monatlicher")));
				krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.NPV, false);
				SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.NPV.ToString(), person.PartnerID, false);
				// Runs after the visibility check, so NPV ends hidden and cleared under any
				// payment mode other than monthly, even when every other check allowed it.
				checkNPV.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
			}

			// Default is the preset NPV state.
			checkNPV.AddTo(
				pflege /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				produktTag.HatNPV(),
				SetWertKompaktRechnerObj);

			// The PTF yes/no box; its value decides whether the choice, rate and contribution
			// fields below are built at all.
			BT_ErfassungsfeldInfo<bool?> checkJNRechneMich = PtfJNEfi();

			// Not insurable under the contract or an early start: default false and hidden.
			// Otherwise it defaults to true.
			if (!GruppenvertragTarife.IstPflegeZusatzVersicherbar(bestandsgruppenID) || einschnittBeginn)
			{
				checkJNRechneMich.StandardWert = false;
				checkJNRechneMich.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
			}
			else
			{
				checkJNRechneMich.StandardWert = true;
			}

			// A single choice entry whose key and value are both "RechneMich"; the rate and
			// contribution fields below get the same entry.
			checkJNRechneMich.DatenPaare = new List<BT_AuswahlEintrag<string>>() {
				new BT_AuswahlEintrag<string>() { Schluessel = "RechneMich", Wert = "RechneMich" }
			};

			checkJNRechneMich.AddTo(
				pflege /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				checkJNRechneMich.StandardWert,
				SetWertKompaktRechnerObj);

			if (einschnittBeginn)
			{
				// After AddTo, an early start forces the box to false, so the WertBool test below
				// takes the else branch and clears VorgabeArt.
				checkJNRechneMich.SetWert(false, false);
			}

			if (BT_DMSchnittstelleErweiterungen.WertBool(checkJNRechneMich) == true)
			{
				// Choice between "Tagessatz" and "Beitrag"; the default passed to AddTo is
				// "Tagessatz".
				BT_ErfassungsfeldInfo<string> pflegeVorgabeInfo = BT_KrankenEfiFactory.PflegeVorgabeEFI;

				if (einschnittBeginn)
				{
					pflegeVorgabeInfo.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				}

				BT_DMSchnittstelleErweiterungen.AddMeldung(pflegeVorgabeInfo, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung), "Mit der Vorgabe von einem Gesamttagessatz von 60 EUR erzielen Sie eine bedarfsgerechte Absicherung"));

				pflegeVorgabeInfo.AddTo(
					pflege /* gruppe */,
					krankenProdukt,
					GetWertKompaktRechnerObj,
					"Tagessatz",
					SetWertKompaktRechnerObj);

				// && binds tighter than ||, so this is four alternatives, each a
				// changed-birth-date flag paired with a match of this person's role. When one
				// holds, the choice is reset to "Tagessatz" and written to the product through the
				// setter. The flags are cleared only in the PTF3 block, so every reset up to there
				// still sees them.
				if (gebDatVNGeaendert && person.PartnerID == this.KundeAlsPerson.PartnerID
					|| (gebDatPartnerGeaendert && person.PartnerID == this.getPartner().PartnerID
					|| (gebDatK1Geaendert && person.PartnerID == this.GetKind(this.KundeAlsPerson, 0).PartnerID
					|| gebDatK2Geaendert && person.PartnerID == this.GetKind(this.KundeAlsPerson, 1).PartnerID)))
				{
					pflegeVorgabeInfo.Wert = "Tagessatz";
					SetWertKompaktRechnerObj(pflegeVorgabeInfo, krankenProdukt);
				}

				BT_ErfassungsfeldInfo<int?> pflegeGTsTarifPTF = BT_KrankenEfiFactory.PflegeGesamtTagessatzPTFefi;
				pflegeGTsTarifPTF.Einheit = "EUR";
				pflegeGTsTarifPTF.UpdateNoetig = true;
				pflegeGTsTarifPTF.PflichtFeld = false;
				pflegeGTsTarifPTF.AddKennzeichen(BT_Kennzeichen.AlsSchalter);
				pflegeGTsTarifPTF.DatenPaare = new List<BT_AuswahlEintrag<string>>() {
					new BT_AuswahlEintrag<string>() { Schluessel = "RechneMich", Wert = "RechneMich" }};

				// Tagessatz mode: the total rate is required, with a minimum of 16 and a default
				// of 60.
				if (BT_DMSchnittstelleErweiterungen.WertText(pflegeVorgabeInfo) == "Tagessatz")
				{
					pflegeGTsTarifPTF.Min = 16;
					pflegeGTsTarifPTF.PflichtFeld = true;
					pflegeGTsTarifPTF.StandardWert = 60;
				}

				// Any other mode, or an early start, makes the rate field hidden and optional with
				// default 0; when both conditions hold, this block overrides the one above.
				if (einschnittBeginn || BT_DMSchnittstelleErweiterungen.WertText(pflegeVorgabeInfo) != "Tagessatz")
				{
					pflegeGTsTarifPTF.PflichtFeld = false;
					pflegeGTsTarifPTF.StandardWert = 0;
					pflegeGTsTarifPTF.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				}

				// A selected PTS lowers the allowed PTF total. With a combined limit L and a PTS
				// rate of 50, Max becomes L - 50 whenever that is below the field's current Max; a
				// missing PTS rate counts as 0. The error text then names both limits.
				bool maxAngepasst = false;
				if (krankenProdukt.HatPTS())
				{
					int FPMaxPTFplusPTS = BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS;
					if (FPMaxPTFplusPTS - (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTS) ?? 0) < pflegeGTsTarifPTF.Max)
					{
						pflegeGTsTarifPTF.Max = BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS - (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTS) ?? 0);
						pflegeGTsTarifPTF.MaxFehlerText = string.Format("Der Gesamtsatz für die Tarife PTF beträgt max. {0} EUR.", pflegeGTsTarifPTF.Max) + "\n" +
							string.Format("In einer Kombination aus den Tarifen PTF und PTS darf die Summe der Tagessätze max. {0} EUR betragen.", BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS);
						maxAngepasst = true;
					}
				}

				// The Beitrag hint is added only when Max was not lowered; an empty string fills
				// its placeholder.
				if (!maxAngepasst && BT_DMSchnittstelleErweiterungen.WertText(pflegeVorgabeInfo) == "Beitrag")
				{
					BT_DMSchnittstelleErweiterungen.AddMeldung(pflegeGTsTarifPTF, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisMussSein, default(BT_ST_Meldung), String.Format(KrankenBasis.Properties.Resources.HinweisGesamtbeitragPTF, "")));
				}

				pflegeGTsTarifPTF.AddTo(
					pflege /* gruppe */,
					krankenProdukt,
					GetWertKompaktRechnerObj,
					pflegeGTsTarifPTF.StandardWert,
					SetWertKompaktRechnerObj);

				if (gebDatVNGeaendert && person.PartnerID == this.KundeAlsPerson.PartnerID
					|| (gebDatPartnerGeaendert && person.PartnerID == this.getPartner().PartnerID
					|| (gebDatK1Geaendert && person.PartnerID == this.GetKind(this.KundeAlsPerson, 0).PartnerID
					|| gebDatK2Geaendert && person.PartnerID == this.GetKind(this.KundeAlsPerson, 1).PartnerID)))
				{
					// The birth-date reset also puts the total rate back to 60, the Tagessatz
					// default.
					pflegeGTsTarifPTF.Wert = 60;
					SetWertKompaktRechnerObj(pflegeGTsTarifPTF, krankenProdukt);
				}

				BT_ErfassungsfeldInfo<decimal?> checkGesamtbeitragZSTA = BT_KrankenEfiFactory.PflegeGesamtbeitragPTFefi;
				checkGesamtbeitragZSTA.Einheit = "EUR";
				checkGesamtbeitragZSTA.UpdateNoetig = true;
				checkGesamtbeitragZSTA.PflichtFeld = false;
				checkGesamtbeitragZSTA.AddKennzeichen(BT_Kennzeichen.AlsSchalter);
				checkGesamtbeitragZSTA.DatenPaare = new List<BT_AuswahlEintrag<string>>() {
					new BT_AuswahlEintrag<string>() { Schluessel = "RechneMich", Wert = "RechneMich" }};

				// In Beitrag mode the contribution becomes required, and the rate field is made
				// optional and hidden.
				if (BT_DMSchnittstelleErweiterungen.WertText(pflegeVorgabeInfo) == "Beitrag")
				{
					checkGesamtbeitragZSTA.PflichtFeld = true;
					pflegeGTsTarifPTF.PflichtFeld = false;
					pflegeGTsTarifPTF.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				}

				if (einschnittBeginn || BT_DMSchnittstelleErweiterungen.WertText(pflegeVorgabeInfo) != "Beitrag")
				{
					checkGesamtbeitragZSTA.StandardWert = 0;
					checkGesamtbeitragZSTA.PflichtFeld = false;
					checkGesamtbeitragZSTA.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				}

				// Added without a default-value argument.
				checkGesamtbeitragZSTA.AddTo(
					pflege /* gruppe */,
					krankenProdukt,
					GetWertKompaktRechnerObj,
					SetWertKompaktRechnerObj);

				// Limits apply only when the first VersicherungssummeOderLeistung value lies
				// between 16 and 80 and the contribution is positive. Min and Max scale the
				// contribution by 16 and by 80 over that value, rounded to cents away from zero: a
				// contribution of 30 and a value of 60 give Min 8.00 and Max 40.00.
				if (krankenProdukt.VersicherungssummeOderLeistung != null &&
					krankenProdukt.VersicherungssummeOderLeistung.Count() > 0 &&
					krankenProdukt.VersicherungssummeOderLeistung[0].Wert >= minAgeTarif16 &&
					krankenProdukt.VersicherungssummeOderLeistung[0].Wert <= maxAgeTarif16)
				{
					if (BT_DMSchnittstelleErweiterungen.WertDezimal(checkGesamtbeitragZSTA) != null && BT_DMSchnittstelleErweiterungen.WertDezimal(checkGesamtbeitragZSTA) > 0)
					{
						checkGesamtbeitragZSTA.Min = Math.Round(new decimal(16) * BT_DMSchnittstelleErweiterungen.WertDezimal(checkGesamtbeitragZSTA).GetValueOrDefault() / (krankenProdukt.VersicherungssummeOderLeistung[0].Wert ?? decimal.One), 2, MidpointRounding.AwayFromZero);
						checkGesamtbeitragZSTA.MinFehlerText = "Der Gesamtbeitrag für die Tarife PTF muss mindestens " + checkGesamtbeitragZSTA.Min + " EUR betragen.";
					}
					if (BT_DMSchnittstelleErweiterungen.WertDezimal(checkGesamtbeitragZSTA) != null && BT_DMSchnittstelleErweiterungen.WertDezimal(checkGesamtbeitragZSTA) > 0)
					{
						checkGesamtbeitragZSTA.Max = Math.Round(new decimal(80) * BT_DMSchnittstelleErweiterungen.WertDezimal(checkGesamtbeitragZSTA).GetValueOrDefault() / (krankenProdukt.VersicherungssummeOderLeistung[0].Wert ?? decimal.One), 2, MidpointRounding.AwayFromZero);
						checkGesamtbeitragZSTA.MaxFehlerText = "Der Gesamtbeitrag für die Tarife PTF darf maximal " + checkGesamtbeitragZSTA.Max + " EUR betragen.";
					}
				}
			}
			else
			{
				// Without a true yes/no box, the product has no VorgabeArt.
				krankenProdukt.VorgabeArt = null;
			}

			// The three PTF rate fields always receive Unsichtbar here; when the yes/no box is not
			// true they also lose their setter and required flag.
			BT_ErfassungsfeldInfo<int?> checkPTarifPTF1 = BT_KrankenEfiFactory.PflegestufeIEfi;
			checkPTarifPTF1.AnzeigeText = "Tarif PTF1, Tagessatz";
			checkPTarifPTF1.Einheit = "EUR";
			checkPTarifPTF1.UpdateNoetig = false;
			checkPTarifPTF1.PflichtFeld = false;
			checkPTarifPTF1.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
			checkPTarifPTF1.AddKennzeichen(BT_Kennzeichen.AlsSchalter);

			if (BT_DMSchnittstelleErweiterungen.WertBool(checkJNRechneMich) != true)
			{
				BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(checkPTarifPTF1);
			}

			checkPTarifPTF1.AddTo(
				pflege /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				SetWertKompaktRechnerObj);

			// The same birth-date test as above, with null checks on the partner and on each child
			// this time; on a match the PTF1 rate is reset to 18.
			if (gebDatVNGeaendert && person.PartnerID == this.KundeAlsPerson.PartnerID
				|| (this.getPartner() != null && gebDatPartnerGeaendert && person.PartnerID == this.getPartner().PartnerID
				|| (this.GetKind(this.KundeAlsPerson, 0) != null && gebDatK1Geaendert
					&& person.PartnerID == this.GetKind(this.KundeAlsPerson, 0).PartnerID
					|| this.GetKind(this.KundeAlsPerson, 1) != null && gebDatK2Geaendert
					&& person.PartnerID == this.GetKind(this.KundeAlsPerson, 1).PartnerID)))
			{
				checkPTarifPTF1.Wert = 18;
				SetWertKompaktRechnerObj(checkPTarifPTF1, krankenProdukt);
			}

			BT_ErfassungsfeldInfo<int?> checkPTarifPTF2 = BT_KrankenEfiFactory.PflegestufeIIEfi;
			checkPTarifPTF2.AnzeigeText = "Tarif PTF2, Tagessatz";
			checkPTarifPTF2.Einheit = "EUR";
			checkPTarifPTF2.UpdateNoetig = false;
			checkPTarifPTF2.PflichtFeld = false;
			checkPTarifPTF2.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
			checkPTarifPTF2.AddKennzeichen(BT_Kennzeichen.AlsSchalter);

			if (BT_DMSchnittstelleErweiterungen.WertBool(checkJNRechneMich) != true)
			{
				BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(checkPTarifPTF2);
			}

			checkPTarifPTF2.AddTo(
				pflege /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				SetWertKompaktRechnerObj);

			// On the same match, the PTF2 rate is reset to 24.
			if (gebDatVNGeaendert && person.PartnerID == this.KundeAlsPerson.PartnerID
				|| (this.getPartner() != null && gebDatPartnerGeaendert && person.PartnerID == this.getPartner().PartnerID
				|| (this.GetKind(this.KundeAlsPerson, 0) != null && gebDatK1Geaendert
					&& person.PartnerID == this.GetKind(this.KundeAlsPerson, 0).PartnerID
					|| this.GetKind(this.KundeAlsPerson, 1) != null && gebDatK2Geaendert
					&& person.PartnerID == this.GetKind(this.KundeAlsPerson, 1).PartnerID)))
			{
				checkPTarifPTF2.Wert = 24;
				SetWertKompaktRechnerObj(checkPTarifPTF2, krankenProdukt);
			}

			BT_ErfassungsfeldInfo<int?> checkPTarifPTF3 = BT_KrankenEfiFactory.PflegestufeIIIEfi;
			checkPTarifPTF3.AnzeigeText = "Tarif PTF3, Tagessatz";
			checkPTarifPTF3.Einheit = "EUR";
			checkPTarifPTF3.UpdateNoetig = false;
			checkPTarifPTF3.PflichtFeld = false;
			checkPTarifPTF3.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
			checkPTarifPTF3.AddKennzeichen(BT_Kennzeichen.AlsSchalter);

			if (BT_DMSchnittstelleErweiterungen.WertBool(checkJNRechneMich) != true)
			{
				BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(checkPTarifPTF3);
			}

			checkPTarifPTF3.AddTo(
				pflege /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				SetWertKompaktRechnerObj);

			if (gebDatVNGeaendert && person.PartnerID == this.KundeAlsPerson.PartnerID
				|| (this.getPartner() != null && gebDatPartnerGeaendert && person.PartnerID == this.getPartner().PartnerID
				|| (this.GetKind(this.KundeAlsPerson, 0) != null && gebDatK1Geaendert
					&& person.PartnerID == this.GetKind(this.KundeAlsPerson, 0).PartnerID
					|| this.GetKind(this.KundeAlsPerson, 1) != null && gebDatK2Geaendert
					&& person.PartnerID == this.GetKind(this.KundeAlsPerson, 1).PartnerID)))
			{
				// On the same match, the PTF3 rate is reset to 18 and the flag for this person is
				// cleared. This must stay after every reset that reads the flags, or the later
				// ones would be skipped. Flags belonging to other persons stay set for their own
				// build.
				checkPTarifPTF3.Wert = 18;
				SetWertKompaktRechnerObj(checkPTarifPTF3, krankenProdukt);
				if (gebDatVNGeaendert && person.PartnerID == this.KundeAlsPerson.PartnerID) gebDatVNGeaendert = false;
				if (this.getPartner() != null && gebDatPartnerGeaendert && person.PartnerID == this.getPartner().PartnerID) gebDatPartnerGeaendert = false;
				if (this.GetKind(this.KundeAlsPerson, 0) != null && gebDatK1Geaendert && person.PartnerID == this.GetKind(this.KundeAlsPerson, 0).PartnerID) gebDatK1Geaendert = false;
				if (this.GetKind(this.KundeAlsPerson, 1) != null && gebDatK2Geaendert && person.PartnerID == this.GetKind(this.KundeAlsPerson, 1).PartnerID) gebDatK2Geaendert = false;
			}

			if (BT_DMSchnittstelleErweiterungen.WertBool(checkJNRechneMich) == false)
			{
				// Only an explicit false clears the PTF data: the whole
				// VersicherungssummeOderLeistung list is replaced by an empty one, and the PTF1 to
				// PTF3 rates are set to 0 and their tariffs removed. A null value leaves them
				// untouched.
				krankenProdukt.VersicherungssummeOderLeistung = new BT_List<BT_VersicherungssummeOderLeistung>();
				krankenProdukt.SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PTF1, 0, 1);
				krankenProdukt.SetzeOderLoescheTarif(SYRIVO.Net.BL.KrankenBasis.BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTF1), false);
				krankenProdukt.SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PTF2, 0, 1);
				krankenProdukt.SetzeOderLoescheTarif(SYRIVO.Net.BL.KrankenBasis.BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTF2), false);
				krankenProdukt.SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PTF3, 0, 1);
				krankenProdukt.SetzeOderLoescheTarif(SYRIVO.Net.BL.KrankenBasis.BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTF3), false);
			}

			// Client rule hiding all three PTF rate fields while the yes/no box is not true.
			BT_DMSchnittstelleErweiterungen.AddBedingung(pflege /* gruppe */, BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert(checkJNRechneMich.Schluessel, BT_Vergleich.Ungleich, true.ToString(), new List<string> { checkPTarifPTF1.Schluessel, checkPTarifPTF2.Schluessel, checkPTarifPTF3.Schluessel }));

			#region PTS

			BT_ErfassungsfeldInfo<bool?> pflegeJN = PtsJNEfi();

			// The Familienschutz preset selects PTS with rate 50; it feeds both the box default
			// and `ptsTagessatz` below.
			if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_SonderbehandlungenFamilienschutz))
			{
				produktTag.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PTS, true);
				produktTag.SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PTS, 50, 1);
			}

			// The same start-date test as `einschnittBeginn`: the box is hidden, the PTS rate set
			// to 0, the tariff removed and the box forced false.
			if (krankenProdukt != null && krankenProdukt.Beginn_DateTime != null
				&& krankenProdukt.Beginn_DateTime < BT_KrankenBegrenzungen.MinVersicherungsBeginnPflege)
			{
				pflegeJN.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				krankenProdukt.SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PTS, 0, 1);
				krankenProdukt.SetzeOderLoescheTarif(SYRIVO.Net.BL.KrankenBasis.BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTS), false);
				pflegeJN.SetWert(false, false);
				pflegeJN.RemoveKennzeichen(BT_Kennzeichen.AnzeigeFett);
			}

			pflegeJN.AddTo(
				pflege /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				produktTag.HatPTS(),
				SetWertKompaktRechnerObj);

			// After AddTo, a product without PTS forces the box to false, even when the preset had
			// PTS selected.
			if (!krankenProdukt.HatPTS())
			{
				pflegeJN.Wert = false;
				pflegeJN.SetWert(false, false);
			}

			// PTS gets only the contract check here, with no entry-age check.
			if (!GruppenvertragTarife.IstTarifVersicherbar(bestandsgruppenID, BT_Tarif.KV_TARIFE.PTS))
			{
				pflegeJN.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				krankenProdukt.SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PTS, 0, 1);
				krankenProdukt.SetzeOderLoescheTarif(SYRIVO.Net.BL.KrankenBasis.BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTS), false);
			}

			BT_ErfassungsfeldInfo<int?> checkPTsTagegeldBEG = BT_KrankenEfiFactory.PflegestufePTSEfi(lebensAlter);
			checkPTsTagegeldBEG.AnzeigeText = "Tagessatz";
			checkPTsTagegeldBEG.UpdateNoetig = false;
			checkPTsTagegeldBEG.PflichtFeld = false;
			checkPTsTagegeldBEG.Einheit = "EUR";
			checkPTsTagegeldBEG.AddKennzeichen(BT_Kennzeichen.AlsSchalter);

			int? ptsTagessatz = produktTag.HoleTagegeld(BT_Tarif.KV_TARIFE.PTS);

			// The three start-date tests bind together through &&, then || adds the yes/no test.
			// In either case the default rate becomes 0 and the rate field gets HG5.
			if (krankenProdukt != null && krankenProdukt.Beginn_DateTime != null
				&& krankenProdukt.Beginn_DateTime < BT_KrankenBegrenzungen.MinVersicherungsBeginnPflege
				|| BT_DMSchnittstelleErweiterungen.WertBool(pflegeJN) != true)
			{
				ptsTagessatz = 0;
				checkPTsTagegeldBEG.AddKennzeichen(BT_Kennzeichen.HG5);
			}

			// Missing PTF rates count as 0, so the subtraction below never meets null.
			int? tPF1 = krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0;
			int? tPF2 = krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0;
			int? tPF3 = krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0;

			// The same cap as for PTF, mirrored: with limit L and PTF rates of 18, 24 and 18, the
			// PTS Max becomes L - 60 when that is below its current Max.
			if (BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS - tPF1 - tPF2 - tPF3 < checkPTsTagegeldBEG.Max)
			{

				checkPTsTagegeldBEG.Max = BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS - tPF1 - tPF2 - tPF3;

				checkPTsTagegeldBEG.MaxFehlerText = String.Format(KrankenBasis.Properties.Resources.FehlerTagessatzZuGross, BT_Tarif.KV_TARIFE.PTS, checkPTsTagegeldBEG.Max)
					+ "\n" + string.Format("In einer Kombination aus den Tarifen PTF und PTS darf die Summe der Tagessätze max. {0} EUR betragen.", BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS);
			}

			// The default is the preset PTS rate, or 0.
			checkPTsTagegeldBEG.AddTo(
				pflege /* gruppe */,
				krankenProdukt,
				GetWertKompaktRechnerObj,
				ptsTagessatz ?? 0,
				SetWertKompaktRechnerObj);

			// Client rule hiding the PTS rate while the PTS yes/no box is not true.
			BT_DMSchnittstelleErweiterungen.AddBedingung(pflege /* gruppe */, BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert(pflegeJN.Schluessel, BT_Vergleich.Ungleich, true.ToString(), new List<string> { checkPTsTagegeldBEG.Schluessel }));

			gruppeTarife.Add(pflege);

			#endregion

			#endregion

			// ZV is only allowed together with another tariff. The partners are adult: PEG, AMED,
			// SUH, VORS, PEG80 and ZR. Children and null age: PEG, PEG80 and ZR. Without a
			// partner, ZV is deselected and flagged. This runs last because the partners span two
			// groups.
			if (checkZVFuerZahnZVislZZ != null)
			{
				if (lebensAlter > 17)
				{
					if (krankenProdukt.HatPEG() || krankenProdukt.HatAMED() || krankenProdukt.HatSUH() || krankenProdukt.HatVORS() || krankenProdukt.HatZEP80() || krankenProdukt.HatZR())
					{
						checkZVFuerZahnZVislZZ.AddKennzeichen(BT_Kennzeichen.HG5);
					}
					else
					{
						zahnZV.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
						krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.ZV, false);
						SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.ZV.ToString(), person.PartnerID, false);
					}
				}
				else if (krankenProdukt.HatPEG() || krankenProdukt.HatZEP80() || krankenProdukt.HatZR())
				{
					checkZVFuerZahnZVislZZ.AddKennzeichen(BT_Kennzeichen.HG5);
				}
				else
				{
					zahnZV.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
					krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.ZV, false);
					SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.ZV.ToString(), person.PartnerID, false);
				}

				// Must match the age split used for the ZV hint text above.
				var ambuFelderZV = lebensAlter > 17
					? new[] { checkPEGFuerAlles, checkZAHNFuerAMBU, checkSuH, checkVORAUSFuerAMBU }
					: new[] { checkPEGFuerAlles };
				// The dental partners ZEP80 and ZR count for every age.
				var zahnFelderZV = new[] { zahnPEG80, zahnZR };

				// Each partner adds one "not true" and one "true" condition; combined with Und or
				// Oder, they express "no partner checked" and "any partner checked".
				var bedingungenOhneKombi = new List<BT_EfiBedingung>();
				var bedingungenMitKombi = new List<BT_EfiBedingung>();

				foreach (var item in ambuFelderZV)
				{
					bedingungenOhneKombi.Add(new BT_EfiBedingung(ambuTarife.Schluessel + "." + item.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, true.ToString()));
					bedingungenMitKombi.Add(new BT_EfiBedingung(ambuTarife.Schluessel + "." + item.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, true.ToString()));
				}

				foreach (var item in zahnFelderZV)
				{
					bedingungenOhneKombi.Add(new BT_EfiBedingung(zahn.Schluessel + "." + item.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, true.ToString()));
					bedingungenMitKombi.Add(new BT_EfiBedingung(zahn.Schluessel + "." + item.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, true.ToString()));
				}

				// Both keys are qualified with the dental group, because the rules hang on the
				// root group.
				var ausblendenZV = new List<string> { zahn.Schluessel + "." + zahnZV.Schluessel };
				var ausblendenZVInfo = new List<string> { zahn.Schluessel + "." + checkZVFuerZahnZVislZZ.Schluessel };

				// ZV is hidden when no partner is checked, and its twin is hidden when any
				// partner is. The third rule also sets ZV to false in that case, so a hidden box
				// cannot stay selected.
				BT_DMSchnittstelleErweiterungen.AddBedingung(gruppeTarife, BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufen(BT_Verknuepfung.Und, bedingungenOhneKombi, ausblendenZV));
				BT_DMSchnittstelleErweiterungen.AddBedingung(gruppeTarife, BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufen(BT_Verknuepfung.Oder, bedingungenMitKombi, ausblendenZVInfo));
				BT_DMSchnittstelleErweiterungen.AddBedingung(gruppeTarife, BT_BedingungFabrik.Wert(BT_Verknuepfung.Und, bedingungenOhneKombi, zahn.Schluessel + "." + zahnZV.Schluessel, new[] { new Tuple<string, object>(null, false) }));
			}

			// PEG is hidden and set to false as soon as SuH, AMED, PEG80 or ZR is checked. Its
			// twin is shown then and hidden when none of them is.
			if (checkPEGVorausUndSuH != null)
			{
				// PEG's client-side exclusion spans SuH and AMED from the outpatient group and
				// ZEP80 and ZR from the dental group, so each condition uses a qualified key.
				var bedingungenMitPEG = new List<BT_EfiBedingung>();
				var bedingungenOhnePEG = new List<BT_EfiBedingung>();

				foreach (var item in new[] { checkSuH, checkZAHNFuerAMBU })
				{
					bedingungenMitPEG.Add(new BT_EfiBedingung(ambuTarife.Schluessel + "." + item.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, true.ToString()));
					bedingungenOhnePEG.Add(new BT_EfiBedingung(ambuTarife.Schluessel + "." + item.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, true.ToString()));
				}

				foreach (var item in new[] { zahnPEG80, zahnZR })
				{
					bedingungenMitPEG.Add(new BT_EfiBedingung(zahn.Schluessel + "." + item.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, true.ToString()));
					bedingungenOhnePEG.Add(new BT_EfiBedingung(zahn.Schluessel + "." + item.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, true.ToString()));
				}

				var ausblendenPEG = new List<string> { ambuTarife.Schluessel + "." + checkPEGFuerAlles.Schluessel };
				var ausblendenPEGInfo = new List<string> { ambuTarife.Schluessel + "." + checkPEGVorausUndSuH.Schluessel };

				BT_DMSchnittstelleErweiterungen.AddBedingung(gruppeTarife, BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufen(BT_Verknuepfung.Oder, bedingungenMitPEG, ausblendenPEG));
				BT_DMSchnittstelleErweiterungen.AddBedingung(gruppeTarife, BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufen(BT_Verknuepfung.Und, bedingungenOhnePEG, ausblendenPEGInfo));
				BT_DMSchnittstelleErweiterungen.AddBedingung(gruppeTarife, BT_BedingungFabrik.Wert(BT_Verknuepfung.Oder, bedingungenMitPEG, ambuTarife.Schluessel + "." + checkPEGFuerAlles.Schluessel, new[] { new Tuple<string, object>(null, false) }));
			}

			// The root group holds the outpatient, dental, hospital, daily sickness and care
			// groups, added in that order, together with the cross-group rules attached to it.
			return gruppeTarife;

		}
	}
}
