/*
 * Copies customer data onto the spouse record of the subsidised-pension calculator, sets up a
 * disability add-on, and updates child flags in ZulagenDaten. The three spouse methods read
 * KundeZulagenRente and EhegatteZulagenRenteImPartnerVertrag afresh on each call and change
 * nothing when either is null. The child update pairs the customer's children with
 * ZulagenDaten.Kinder by position. It first creates child entries if none exist, then sets each
 * entry's born-from-2008 flag.
 */
namespace SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente
{
    using System;
    using System.Linq;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.Benutzerverwaltung;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Partner;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.BL.SteuerRechner;

    public partial class BT_ZulagenRenteRechner : BT_LebenOF
    {
        #region Constants

#pragma warning disable 1591 // Warnungen bzgl. der fehlenden Dokumentation der Koonstanten wird an dieser Stelle unterdrückt.
        public const decimal MinMtlVorgabeWertZulage = 10;

        #endregion

        private void SetGeschlechtDesEhegattenAnhandKunde()
        {
            BT_Person kunde = KundeZulagenRente;
            if (kunde != null && kunde.IstVerheiratet())
            {
                BT_Person ehegatte = EhegatteZulagenRenteImPartnerVertrag;
                // Comparing with true means a customer whose gender is neither male nor female
                // leaves the spouse unchanged. This only runs for marriage, not for a registered
                // partnership.
                if (kunde.IstMännlich() == true && ehegatte != null)
                {
                    ehegatte.SetGeschlechtUndAnrede(BT_ST_Geschlecht.Weiblich_2);
                }
                else if (kunde.IstWeiblich() == true && ehegatte != null)
                {
                    ehegatte.SetGeschlechtUndAnrede(BT_ST_Geschlecht.Maennlich_1);
                }
            }
        }

        private void SetFamilienstandDesEhegattenLebenspartnerAnhandKunde()
        {
            BT_Person kunde = KundeZulagenRente;
            if (kunde != null)
            {
                if (kunde.IstVerheiratet() || kunde.IstInEingetragenerLebenspartnerschaft())
                {
                    BT_Person ehegatte = EhegatteZulagenRenteImPartnerVertrag;
                    // When both checks are true, marriage wins because it is tested first.
                    if (kunde.IstVerheiratet() && ehegatte != null)
                    {
                        // Passes the enum member's name as text, e.g. "Verheiratet_2", for
                        // FuelleBiPro to map onto the spouse.
                        BT_FamilienstandInfo.FuelleBiPro(BT_ST_Familienstand.Verheiratet_2.ToString(), ehegatte);
                    }
                    else if (kunde.IstInEingetragenerLebenspartnerschaft() && ehegatte != null)
                    {
                        BT_FamilienstandInfo.FuelleBiPro(BT_ST_Familienstand.EingetrageneLebensgemeinschaft_7.ToString(), ehegatte);
                    }
                }
            }
        }

        private void SetSteuerrechnungDesEhegattenAnhandKunde()
        {
            BT_Person kunde = KundeZulagenRente;
            if (kunde != null)
            {
                if (kunde.IstVerheiratet() || kunde.IstInEingetragenerLebenspartnerschaft())
                {
                    BT_Person ehegatte = EhegatteZulagenRenteImPartnerVertrag;
                    if (ehegatte != null)
                    {
                        // A nullable result distinguishes "no assessment type chosen" from any
                        // real type.
                        BT_ST_Veranlagung? steuerArt = kunde.GetSteuerrechnungArt();

                        if (steuerArt.HasValue)
                        {
                            ehegatte.SetSteuerrechnungsArt(steuerArt.ToString());
                        }
                        else
                        {
                            // Clearing with null instead of skipping removes any type left on the
                            // spouse from earlier, so the spouse always matches the customer.
                            ehegatte.SetSteuerrechnungsArt(null);
                        }
                    }
                }
            }
        }

        private void SetRiesterBuz(BT_ArbeitskraftAbsicherung _riesterbuz)
        {
            if (_riesterbuz != null)
            {
                // The tariff label is derived from the add-on's own current settings.
                _riesterbuz.Bezeichnung = ZvsTarifString(_riesterbuz);
                _riesterbuz.Tarifgeneration = BT_LebenBasis.AktuelleTarifgeneration;
                // Without a main product, the start date and payment frequency keep whatever
                // values they had before.
                if (LebenElementarProduktHV != null)
                {
                    _riesterbuz.Beginn_DateTime = LebenElementarProduktHV.Beginn_DateTime;
                    _riesterbuz.GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Jaehrlich_1;
                }
                // These options are reset to false on every call, overwriting earlier choices.
                _riesterbuz.Rollstuhlklausel = false;
                _riesterbuz.FairFirstPolice = false;
                _riesterbuz.TrixiJN = false;
                _riesterbuz.Dienstunfaehigkeit = false;
                _riesterbuz.KombiKTBU = false;
            }
        }

        public void AktualisiereZulagenDatenKinderGeborenAb()
        {
            if (ZulagenDaten == null)
            {
                return;
            }

            // The order of this array decides which ZulagenDaten.Kinder entry each child is
            // matched to.
            BT_Person[] kinder = Daten.GetKinderZuPerson(KundeZulagenRente.PartnerID).ToArray();

            // Entries are created only when the list is still empty; an existing list is not
            // resized when the number of children changes.
            if (kinder.Count() > 0 && ZulagenDaten.Kinder.Count() == 0)
            {
                SetAnzahlKinderFuerZulagenRechner(kinder.Count());

                for (Int32 i = 0; i < kinder.Length; i++)
                {
                    SetKindZuordnung(KundeZulagenRente, i);
                }
            }

            for (Int32 i = 0; i < kinder.Count(); i++)
            {
                // Entries left null are skipped, and so are children without a birth date; both
                // keep their previous flag.
                if (ZulagenDaten.Kinder[i] != null)
                {
                    BT_Person kind = kinder[i];
                    if (kind is BT_Person)
                    {
                        if (kind.Geburtsdatum_DateTime.HasValue)
                        {
                            // Only the year counts: a birth on 31.12.2007 gives false, one on
                            // 01.01.2008 gives true.
                            if (kind.Geburtsdatum_DateTime.Value.Year >= 2008)
                            {
                                ZulagenDaten.Kinder[i].GeborenAb2008 = true;
                            }
                            else if (kind.Geburtsdatum_DateTime.Value.Year < 2008)
                            {
                                ZulagenDaten.Kinder[i].GeborenAb2008 = false;
                            }
                        }
                    }
                }
            }
        }

#pragma warning restore 1591 // Warnungen bzgl. der fehlenden Dokumentation der Koonstanten wird an dieser Stelle wieder aktiviert.
    }
}
