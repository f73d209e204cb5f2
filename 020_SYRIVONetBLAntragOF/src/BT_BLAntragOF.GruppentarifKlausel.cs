/*
 * Builds the group-tariff clause entry fields of an application and answers two related questions
 * about it: whether the first life product's contribution is high enough to need identification,
 * and which partners may be offered for selection. The field builder works on the group contract
 * partner object taken from TAA, prefills its number in some cases, and appends fields to the
 * caller's list in display order. The visibility of later fields depends on the partner selection
 * field's current text, so that field must be added first.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.BasisOF;

// ReSharper disable once CheckNamespace
namespace SYRIVO.Net.BL.AntragOF
{
    public partial class BT_BLAntragOF : SYRIVO.Net.BL.Antrag.BT_BLAntrag, IBT_Oberflaechensteuerung
    {
        /* [NON-SERIALIZABLE @Mapping Ignore=true @Metadaten [Name = "zuHoeheBeitragzuIdentifizierung"][Bedeutung = "Prüfung TAA mit besonderem Gewicht"]] */
        public bool zuHoeheBeitragzuIdentifizierung()
        {
            // Only a non-bAV first life product is checked. Every other case falls through to
            // false.
            BT_Produkt ph = TAA.GetErstesLebenProdultVonTAA();
            if (ph != null && !ph.IstBav())
            {
                var zp = ph.GetZahlweise();
                if (zp != null)
                {
                    // pr is the number of months per payment period, so dividing by it gives a
                    // monthly amount. Payment modes not listed here keep pr at 0.
                    var pr = 0;
                    if (zp == BT_ST_Zahlungsweise.Monatlich_8)
                        pr = 1;
                    else if (zp == BT_ST_Zahlungsweise.Vierteljaehrlich_4)
                        pr = 3;
                    else if (zp == BT_ST_Zahlungsweise.Halbjaehrlich_2)
                        pr = 6;
                    else if (zp == BT_ST_Zahlungsweise.Jaehrlich_1)
                        pr = 12;
                    // Only the first returned contribution is compared. An empty result gives the
                    // default value, which fails both thresholds.
                    var beitrag = ph.GetBeitrag(zp, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                    // Example: a quarterly contribution of 3300 gives 3300 / 3 = 1100, which is
                    // above 1000, so the result is true. A single payment must exceed 100000
                    // instead. Any other unmatched mode returns false.
                    if (pr != 0)
                        return beitrag.FirstOrDefault()/pr > 1000;
                    else if (zp == BT_ST_Zahlungsweise.Einmalig_6)
                        return beitrag.FirstOrDefault() > 100000;
                }
            }
            return false;
        }

        /// <summary>
        /// Appends the fields to vereinbarungen and returns that same list. The getters and setters
        /// wired in by AddTo read and write the partner object p.
        /// </summary>
        public BT_ErfassungsfeldInfo GetGruppentarifKlauselErfassungsfeldInfo(BT_ErfassungsfeldInfo vereinbarungen, List<BT_AuswahlEintrag<string>> vertragspartner, bool istBestattungsvorsorge, bool _istKranken = false)
        {
            // Display-only heading for the block.
            var content = new BT_ErfassungsfeldInfo { Schluessel = "GruppentarifKlauselLabel", AnzeigeText = "Gruppentarif-Klausel", Kennzeichen = BT_Kennzeichen.NurAnzeige };
            vereinbarungen.Add(content);
            
            var p = LebenBasis.BT_LebenBasis.GetVertragspartner(TAA);
            var gv = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Gruppenvertragspartner",
                AuswahlListe = vertragspartner,
                PflichtFeld = true,
                AnzeigeText = "Vertragspartner",
            };
            // A number is only filled in when none exists or it is empty, so an entered number is
            // kept.
            if (istBestattungsvorsorge)
            {
                if (p.Gruppenvertragspartner == null)
                {
                    p.Gruppenvertragspartner = new BT_Gruppenvertragspartner() { Gruppenvertragsnummer = "521.476.9" };
                }
                else if (string.IsNullOrEmpty(p.Gruppenvertragspartner.Gruppenvertragsnummer))
                {
                    p.Gruppenvertragspartner.Gruppenvertragsnummer = "521.476.9";
                }
            }
            // Uses the same fill rule. When both conditions hold, the first number wins, because
            // this block only fills an empty value.
            if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_AntragsbegleitscheinFGFinanz))
            {
                if (p.Gruppenvertragspartner == null)
                {
                    p.Gruppenvertragspartner = new BT_Gruppenvertragspartner() { Gruppenvertragsnummer = "550.700.6" };
                }
                else if (string.IsNullOrEmpty(p.Gruppenvertragspartner.Gruppenvertragsnummer))
                {
                    p.Gruppenvertragspartner.Gruppenvertragsnummer = "550.700.6";
                }
            }
            // Users without that right get the first list entry as the preselected partner. Users
            // with the right get an empty default.
            string vertragspartnerDef = string.Empty;
            if (!AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_AntragsbegleitscheinFGFinanz))
            {
                vertragspartnerDef = gv.AuswahlListe.FirstOrDefault().Schluessel;
            }
            // Adding this field sets its value, and the WertText checks below depend on that
            // value.
            gv.AddTo(vereinbarungen, p, GetWertGvPartner, vertragspartnerDef, SetWertGvPartner);
            // Abfragefeld für eine individuelle Angabe des Vertragspartners
            var gvTn = new BT_ErfassungsfeldInfo<string> { Schluessel = "VertragspartnerSonstige", AnzeigeText = "Individueller Vertragspartner", PflichtFeld = true, Max = BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Partner)) };
            // The free-text partner field is shown only when the selection is the individual or
            // other partner.
            if (gv.WertText() != "Individueller Vertragspartner" && gv.WertText() != "Sonstiger")
                gvTn.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            gvTn.AddTo(vereinbarungen, p, GetWertGvPartner);
            // Sichtbarkeit des Gruppenvertragsfeld ändern, je nach ausgewähtem Gruppenvertragspartner
            var gvNr = new BT_ErfassungsfeldInfo<string> { Schluessel = "Gruppenvertragsnummer", AnzeigeText = "Gruppenvertrag Nr.", Typ = BT_Typ.Gruppenvertragsnummer };
            // This field is read-only. It is hidden in exactly the cases where the free-text
            // fields are shown.
            gvNr.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            if (gv.WertText() == "Individueller Vertragspartner" || gv.WertText() == "Sonstiger")
                gvNr.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            if (istBestattungsvorsorge)
            {
                // For funeral provision a fixed default is passed, and no standard value is set
                // when the current value is not valid.
                gvNr.AddTo(vereinbarungen, p, GetWertGvPartner, "5214769", SetWertGvPartner, _setStdwertWennNichtGueltig: false);
            }
            else
            {
                gvNr.AddTo(vereinbarungen, p, GetWertGvPartner);
            }

            var gvNrSon = new BT_ErfassungsfeldInfo<string>();
            gvNrSon.Schluessel = "SonstigeGruppenvertragsnummer";
            gvNrSon.AnzeigeText = "Sonstige Gruppenvertrag Nr.";
            // Uses the same visibility rule as the free-text partner field.
            if (gv.WertText() != "Individueller Vertragspartner" && gv.WertText() != "Sonstiger")
                gvNrSon.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            gvNrSon.AddTo(vereinbarungen, p, GetWertGvPartner);

            var gvm = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "GruppenvertragMitgliedsnummer",
                Max = BT_Basis.GetMaxFeldlaenge("Mitgliedsnummer", typeof(BT_Gruppenvertragspartner)),
                AnzeigeText = "Mitgliedsnummer (falls Verband)"
            };
            gvm.AddTo(vereinbarungen, p, GetWertGvPartner);
            var gvVp = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "GruppenvertragspartnerBeziehung",
                AuswahlListe = AntragLeben.BT_BLAntragLeben.BeziehungVertragspartner(),
                AnzeigeText = "Beziehung zum Vertragspartner",
                PflichtFeld = true
            };
            // For health applications the second relation option is removed.
            if (_istKranken)
            {
                gvVp.AuswahlListe.RemoveAt(1);
            }

            // For funeral provision the list is replaced by a single policyholder option, which
            // also becomes the default. Any removal above has no effect then.
            if (istBestattungsvorsorge)
            {
                gvVp.AuswahlListe = new List<BT_AuswahlEintrag<string>>
                {
                    new BT_AuswahlEintrag<string>(BT_ST_Mitgliedsstatus.Versicherungsnehmer.ToString(), "Der Versicherungsnehmer unterhält den hier beantragten Bestattungsvorsorge-Vertrag mit dem Vertragspartner")
                };
                gvVp.AddTo(vereinbarungen, p, GetWertGvPartner, BT_ST_Mitgliedsstatus.Versicherungsnehmer.ToString(), SetWertGvPartner, _setStdwertWennNichtGueltig: false);
            }
            else
            {
                // If any life product is bAV, the bAV-specific relation list is used.
                if (TAA.GetLebenProdukte().Any(lp => lp.IstBav()))
                {
                    gvVp.AuswahlListe = AntragLeben.BT_BLAntragLeben.BeziehungVertragspartnerBav(TAA);
                }
                gvVp.AddTo(vereinbarungen, p, GetWertGvPartner);
            }

            return vereinbarungen;
        }

        /// <summary>
        /// Returns the policyholder first, then the insured persons. With no TAA the list is empty.
        /// </summary>
        public List<BT_Partner> GetPartnerFuerAntrag()
        {
            var auswahlListePartner = new List<BT_Partner>();
            if (TAA != null)
            {
                if (TAA.Versicherungsnehmer != null && HolePartner(TAA.Versicherungsnehmer.PartnerID) != null)
                {
                    auswahlListePartner.Add(HolePartner(TAA.Versicherungsnehmer.PartnerID));
                }

                var versichertePersonen = GetVersichertePersonen();
                foreach (var parter in versichertePersonen)
                {
                    // Insured persons with the policyholder's partner ID are skipped, so the
                    // policyholder appears at most once from this loop. Without a policyholder no
                    // insured person is added, and the list stays empty.
                    if (TAA.Versicherungsnehmer != null && parter != null && parter.PartnerID != TAA.Versicherungsnehmer.PartnerID)
                        auswahlListePartner.Add(parter);
                }
            }

            return auswahlListePartner;
        }
    }

}
