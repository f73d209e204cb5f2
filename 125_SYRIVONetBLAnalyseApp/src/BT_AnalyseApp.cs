/*
 * Turns key/value input fields into a pension-gap analysis and returns the computed figures as
 * key/value fields. Create builds an instance with a fresh BT_Analyse and passes each input field
 * to SetWert, which matches the field's key against the input constants and calls one setter on
 * KundeAlsPerson; other keys are ignored. Rechnen then fills in fixed defaults, derives the
 * marital status from the tax class and clears old messages. It runs the inherited
 * VersorgungsLueckenBerechnung and maps the net income and the statutory benefit sums to output
 * fields. Any failure instead yields a list holding just one error field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.AnalyseApp
{
    public class BT_AnalyseApp : BT_Versorgungsanalyse
    {
        /// <summary>
        /// Input keys recognised by SetWert. A field whose key matches none of them has no effect.
        /// </summary>
        public const string SchluesselMtlBrutto = "MtlBrutto";
        public const string SchluesselGebDat = "GebDat";
        public const string SchluesselAnzahlKinder = "AnzahlKinder";
        public const string SchluesselLohnsteuerklasse = "Lohnsteuerklasse";
        public const string SchluesselBundesland = "Bundesland";
        public const string SchluesselKirchensteuerpflichtig = "Kirchensteuerpflichtig";

        /// <summary>
        /// Output keys written by Rechnen. The first five are always returned, while ErgTodBrutto
        /// is returned only in the married-or-children case.
        /// </summary>
        public const string SchluesselErgMtlNetto = "ErgMtlNetto";
        public const string SchluesselErgKrankNetto = "ErgKrankNetto";
        public const string SchluesselErgBuNetto = "ErgBuNetto";
        public const string SchluesselErgAlterNetto = "ErgAlterNetto";
        public const string SchluesselErgPflegeNetto = "ErgPflegeNetto";
        public const string SchluesselErgTodBrutto = "ErgTodBrutto";

        public static BT_AnalyseApp Create(IEnumerable<BT_ErfassungsfeldInfoApp> _werte)
        {
            // Daten is assigned here, before any field is applied, because SetWert writes through
            // KundeAlsPerson on this new instance.
            var daten = new BT_AnalyseApp()
            {
                Daten = new BT_Analyse(),
            };

            // Fields are applied in the order given, one SetWert call each.
            foreach (var werT in _werte)
            {
                daten.SetWert(werT);
            }

            return daten;
        }

        void SetWert(BT_ErfassungsfeldInfoApp _efi)
        {
            // Null fields and fields with a blank key are skipped silently, not reported as
            // errors.
            if ((_efi == null) || (String.IsNullOrWhiteSpace(_efi.Schluessel)))
            {
                return;
            }

            string key = _efi.Schluessel;

            if (key == SchluesselMtlBrutto)
            {
                KundeAlsPerson.SetBruttoMtlMitVwl(_efi.WertDecimal(), null);
            }
            else if (key == SchluesselGebDat)
            {
                KundeAlsPerson.SetGeburtsdatum(_efi.Wert);
            }
            else if (key == SchluesselAnzahlKinder)
            {
                // A child count that WertZahl returns as null is treated as zero children.
                SetKinder(_efi.WertZahl() ?? 0);
            }
            else if (key == SchluesselLohnsteuerklasse)
            {
                BT_SteuerklasseInfo.FuelleBipro(_efi.Wert, KundeAlsPerson);
            }
            else if (key == SchluesselBundesland)
            {
                KundeAlsPerson.SetBundesland(_efi.Wert);
            }
            else if (key == SchluesselKirchensteuerpflichtig)
            {
                KundeAlsPerson.SetKiSt(_efi.WertBool());
            }
        }

        public List<BT_ErfassungsfeldInfoApp> Rechnen()
        {
            var kunde = KundeAlsPerson;
            if (kunde == null)
            {
                return new List<BT_ErfassungsfeldInfoApp>()
{
    BT_ErfassungsfeldInfoApp.CreateFehler("interner Berechnungsfehler: Kein Kunde vorhanden"),
};
            }

            // Ensures an income tax object exists, so the Lohnsteuerklasse read below has an
            // object to read from.
            if (kunde.Einkommenssteuer == null)
            {
                kunde.Einkommenssteuer = new BT_Einkommenssteuer();
            }

            // These defaults are set on every call, so results always assume an employee with
            // statutory health insurance and the default additional contribution rate.
            kunde.SetDefaultSteuerTermin();
            kunde.SetStellungImBeruf(BT_EnumStellungImBerufBasis.Angestellter_01);
            kunde.SetGesetzlichKrankenVersichert(true);
            kunde.SetZalrorixZusatzBeitragProzent(BT_ZalrorixMitZusatzInfo.ZusatzBeitragProzentDefault);

            var lsk = kunde.Einkommenssteuer.Lohnsteuerklasse;
            // Tax classes III, IV and V set the status to married. Every other value, for example
            // class I, sets it to single.
            if ((lsk == BT_ST_Lohnsteuerklasse.III) || (lsk == BT_ST_Lohnsteuerklasse.IV) || (lsk == BT_ST_Lohnsteuerklasse.V))
            {
                kunde.Familienstand = BT_ST_Familienstand.Verheiratet_2;
            }
            else
            {
                kunde.Familienstand = BT_ST_Familienstand.Ledig_1;
            }

             // alte Meldungen löschen
            Meldungen.Clear();

            // A non-null message from the gap calculation ends the run, and its text becomes the
            // single error field.
            var msg = VersorgungsLueckenBerechnung(null, 2, true);
            if (msg != null)
            {
                return new List<BT_ErfassungsfeldInfoApp>()
{
    BT_ErfassungsfeldInfoApp.CreateFehler(msg.Text),
};
            }

            // Any() guards the index 0 access, and a missing monthly net income on that first
            // entry is reported as an error.
            if ((kunde.Einkommen.Any() == false) || (kunde.Einkommen[0].Nettomonatseinkommen.HasValue == false))
            {
                return new List<BT_ErfassungsfeldInfoApp>()
{
    BT_ErfassungsfeldInfoApp.CreateFehler("Monatliches Nettoeinkommen konnte nicht berechnet werden"),
};
            }

            var pd = AnalysePartnerDatenKunde;
            if (pd == null)
            {
                return new List<BT_ErfassungsfeldInfoApp>()
{
    BT_ErfassungsfeldInfoApp.CreateFehler("Gesetzliche Versorgungen konnten nicht berechnet werden"),
};
            }

            // Monthly net pay comes from the first income entry, and the sick pay, disability,
            // old-age and care figures are the net sums from the customer's partner data.
            var res = new List<BT_ErfassungsfeldInfoApp>()
{
    BT_ErfassungsfeldInfoApp.CreateNK0(SchluesselErgMtlNetto,kunde.Einkommen[0].Nettomonatseinkommen.Value),
    BT_ErfassungsfeldInfoApp.CreateNK0(SchluesselErgKrankNetto,pd.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Krankentagegeld)),
    BT_ErfassungsfeldInfoApp.CreateNK0(SchluesselErgBuNetto,pd.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Berufsunfaehigkeit)),
    BT_ErfassungsfeldInfoApp.CreateNK0(SchluesselErgAlterNetto,pd.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Alter)),
    BT_ErfassungsfeldInfoApp.CreateNK0(SchluesselErgPflegeNetto,pd.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Pflege)),
};

            // The gross death benefit is added only when the customer counts as married or has at
            // least one child relevant for tax.
            if (kunde.IstVerheiratet() || (AnzahlSteuerlicheKinderKunde() > 0))
            {
                res.Add(BT_ErfassungsfeldInfoApp.CreateNK0(SchluesselErgTodBrutto, pd.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Tod)));
            }
            return res;
        }

    }
}
