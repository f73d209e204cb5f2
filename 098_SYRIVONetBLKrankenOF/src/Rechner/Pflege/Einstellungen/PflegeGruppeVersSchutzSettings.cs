/*
 * Builds the default-settings fields for the care calculator, but only when the owning calculator
 * is a BT_PflegeRechnerOF; any other type leaves efi untouched. SetVoreinstellungen forces
 * TagessaetzeFestJN to true and then runs its steps in a fixed order: SetRabattstufe,
 * TagessaetzeFestEinstellenJN, Tagessaetze and Bedingungen. Each step takes field definitions from
 * BT_KrankenEfiFactory and adds them to efi. Most of these fields are bound to the calculator's
 * PflegeDaten, and their values are read through GetWertVoreinstellungen.
 */
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenOF.Tabs.Einstellungen;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Helper.Common;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Pflege.Einstellungen
{
    public class PflegeGruppeVersSchutzSettings : KvGruppeVersSchutzSettings
    {
        /// <summary>
        /// Null whenever the inherited of holds another calculator type. SetVoreinstellungen checks
        /// this once, and the helper methods it calls read pflegeOf without checking again.
        /// </summary>
        private BT_PflegeRechnerOF pflegeOf
        {
            get { return of as BT_PflegeRechnerOF; }
        }

        public PflegeGruppeVersSchutzSettings(BT_KrankenOF _of) : base(_of) { }



        /// <summary>
        /// The steps add their fields to efi in call order. The discount fields therefore come
        /// first, followed by the fixed-rate switch and then the daily-rate fields.
        /// </summary>
        protected override void SetVoreinstellungen(BT_ErfassungsfeldInfo efi)
        {
            if (pflegeOf == null)
                return;
            // Set before any field is built, so the switch field added below starts from true on
            // this path.
            pflegeOf.PflegeDaten.TagessaetzeFestJN = true;
                SetRabattstufe(efi);
                TagessaetzeFestEinstellenJN(efi);

                Tagessaetze(efi);

                Bedingungen(efi);
        }

       /// <summary>
       /// Works on the calculator returned by RechnerFuerVoreinstellungen, not on pflegeOf itself.
       /// If that calculator has no health product for its customer yet, one is created and then
       /// fetched again. AddRabattstufeEfis then receives the newly created product instead of
       /// null.
       /// </summary>
       protected override void SetRabattstufe(BT_ErfassungsfeldInfo efi)
       {
           BT_PflegeRechnerOF rechner = pflegeOf.RechnerFuerVoreinstellungen;
           var person = rechner.getKunde();
           var krankenprodukt = rechner.HoleKrankenProdukt(person);
           if (krankenprodukt == null) //Nur bei noch nicht angelegten Produkten!
           {
               rechner.ErzeugeKrankenProduktFuerPerson(person);
               krankenprodukt = rechner.HoleKrankenProdukt(person);
           }

           rechner.AddRabattstufeEfis(efi, krankenprodukt, null, false, false);
       }

       protected void TagessaetzeFestEinstellenJN(BT_ErfassungsfeldInfo efi)
       {
           // Fallback for callers other than SetVoreinstellungen: a missing value is treated as
           // true.
           if (pflegeOf.PflegeDaten.TagessaetzeFestJN == null)
               pflegeOf.PflegeDaten.TagessaetzeFestJN = true;

           var eEinstellungenTagessaetzeFestJN = BT_KrankenEfiFactory.TagessaetzeFestEinstellenEfi;
           // Binds the switch to PflegeDaten with the current TagessaetzeFestJN as its default and
           // SetWertProgrammeinstellungenObj as its writer. The switch is then enabled and its
           // value set to true, whatever was stored before.
           eEinstellungenTagessaetzeFestJN.AddTo(efi, pflegeOf.PflegeDaten, pflegeOf.GetWertVoreinstellungen, pflegeOf.PflegeDaten.TagessaetzeFestJN, pflegeOf.SetWertProgrammeinstellungenObj, false);
           eEinstellungenTagessaetzeFestJN.AddKennzeichen(BT_Kennzeichen.Enabled);
           eEinstellungenTagessaetzeFestJN.SetWert(true);
       }

        /// <summary>
        /// Adds the PTF1 to PTF3 and PTS fields for adults, then the child transition age, then the
        /// same four fields for children, all read from PflegeDaten. Only the child fields also
        /// carry the Aktualisiert mark.
        /// </summary>
        protected void Tagessaetze(BT_ErfassungsfeldInfo efi)
        {
            var eVersichertePersonenJN = BT_KrankenEfiFactory.FesteinstellungPTF1Efi;
            eVersichertePersonenJN.AddKennzeichen(BT_Kennzeichen.Enabled);
            eVersichertePersonenJN.AddTo(efi, pflegeOf.PflegeDaten, pflegeOf.GetWertVoreinstellungen);

            var ePTF2 = BT_KrankenEfiFactory.FesteinstellungPTF2Efi;
            ePTF2.AddKennzeichen(BT_Kennzeichen.Enabled);
            ePTF2.AddTo(efi, pflegeOf.PflegeDaten, pflegeOf.GetWertVoreinstellungen);
            
            var ePTF3 = BT_KrankenEfiFactory.FesteinstellungPTF3Efi;
            ePTF3.AddKennzeichen(BT_Kennzeichen.Enabled);
            ePTF3.AddTo(efi, pflegeOf.PflegeDaten, pflegeOf.GetWertVoreinstellungen);

            var ePTS = BT_KrankenEfiFactory.FesteinstellungPTSEfi;
            ePTS.AddTo(efi, pflegeOf.PflegeDaten, pflegeOf.GetWertVoreinstellungen);
            ePTS.AddKennzeichen(BT_Kennzeichen.Enabled);

            // This field is marked Aktualisiert but, unlike its neighbours, is not marked Enabled.
            var eUeberleitungsalterJahre = BT_KrankenEfiFactory.PflegeUebergangsalterKindEfi;
            eUeberleitungsalterJahre.AddTo(efi, pflegeOf.PflegeDaten, pflegeOf.GetWertVoreinstellungen);
            eUeberleitungsalterJahre.AddKennzeichen(BT_Kennzeichen.Aktualisiert);

         

            var ePTF1Kind = BT_KrankenEfiFactory.FesteinstellungPTF1KindEfi;
            ePTF1Kind.AddKennzeichen(BT_Kennzeichen.Enabled);
            ePTF1Kind.AddTo(efi, pflegeOf.PflegeDaten, pflegeOf.GetWertVoreinstellungen);
            ePTF1Kind.AddKennzeichen(BT_Kennzeichen.Aktualisiert);

            var ePTF2Kind = BT_KrankenEfiFactory.FesteinstellungPTF2KindEfi;
            ePTF2Kind.AddKennzeichen(BT_Kennzeichen.Enabled);
            ePTF2Kind.AddTo(efi, pflegeOf.PflegeDaten, pflegeOf.GetWertVoreinstellungen);
            ePTF2Kind.AddKennzeichen(BT_Kennzeichen.Aktualisiert);

            var ePTF3Kind = BT_KrankenEfiFactory.FesteinstellungPTF3KindEfi;
            ePTF3Kind.AddKennzeichen(BT_Kennzeichen.Enabled);
            ePTF3Kind.AddTo(efi, pflegeOf.PflegeDaten, pflegeOf.GetWertVoreinstellungen);
            ePTF3Kind.AddKennzeichen(BT_Kennzeichen.Aktualisiert);

            var ePTSKind = BT_KrankenEfiFactory.FesteinstellungPTSKindEfi;
            ePTSKind.AddKennzeichen(BT_Kennzeichen.Enabled);
            ePTSKind.AddTo(efi, pflegeOf.PflegeDaten, pflegeOf.GetWertVoreinstellungen);
            ePTSKind.AddKennzeichen(BT_Kennzeichen.Aktualisiert);

            // A pending error on the calculator is attached to the PTF3 child field only.
            if(pflegeOf.m_fehler != null)
                ePTF3Kind.Add(pflegeOf.m_fehler);
        }

        protected void SetBundesland(BT_ErfassungsfeldInfo efi)
        {
            
        }

        protected void Bedingungen(BT_ErfassungsfeldInfo efi)
        {
            
        }

      
    }
}
