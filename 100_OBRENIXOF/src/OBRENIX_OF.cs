/*
 * Builds the tree of input fields for a two-step workflow, "Auswahl" then "Angebot", and keeps the
 * values entered into those fields. The host asks for a tab through GetTabErfassungsfeld, which
 * goes to GetOBRENIXErfassungsfeld; that method picks GetAuswahlSteuerung or GetAngebotSteuerung
 * by key, and every request builds all field objects again, overwriting the instance fields. On
 * "Auswahl", five product yes/no toggles decide which detail expanders are attached. On "Angebot",
 * a policyholder group is always shown, and a Kfz expander is shown when its toggle is true.
 * Entered values come back through SetWert, which uses reflection to call the SetWert* method
 * named by each field's key; those methods store the value in private backing fields, and the
 * matching GetWert* delegates read it back when the fields are built again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using BiPROModellFabrik.Modell.Fabrik.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;
using Schlüssel = OBRENIX_OF.OBRENIX_Ressources.OBRENIX_Schlüssel;
using static OBRENIX_OF.OBRENIX_Ressources.OBRENIX_Schlüssel;
using static OBRENIX_OF.OBRENIX_Ressources.OBRENIX_Anzeigetexte;

namespace OBRENIX_OF
{
    /// <summary>
    /// One instance holds both the field objects and every backing value, so entered values carry
    /// over from one tab build to the next only through this object's fields. Build methods
    /// overwrite the expander fields on every call, and the Add methods attach each child to
    /// whatever expander the field holds at that moment.
    /// </summary>
    public class OBRENIX_OF: BT_BasisOF, IBT_Oberflaechensteuerung
    {
        #region allgemeine Infos sammeln

        #region EFIs
        /// <summary>
        /// The call order matters. The expander must exist before any Add method attaches to it.
        /// BeruflicheStellung must be built before BerufsgruppeArbeitgeber, which reads its text to
        /// pick a list. Both Logik methods need all four fields they touch to exist. The conditions
        /// are added last, to the finished group.
        /// </summary>
        internal BT_ErfassungsfeldInfo GetVersicherungsnehmerExpander()
        {
            CreateVersicherungsnehmerExpanderEfi();
            AddGeburtsdatumVNEfi();
            AddBeruflicheStellungVNEfi();
            AddDienststelleVNEfi();
            AddArbeitgeberVNEfi();
            AddBerufsgruppeArbeitgeberVNEfi();
            // These two calls read beruflicheStellungVNEfi.Wert and change dienststelleVNEfi and
            // arbeitgeberVNEfi, so moving them above the Add calls would dereference fields that
            // are still null or that belong to the previous build.
            LogikFürDienststelleVN();
            LogikFürArbeitgeberVN();
            AddAlleVersicherungsnehmerBedingungen();

            return versicherungsnehmerExpander;
        }
         #region Versicherungsnehmer

        /// <summary>
        /// Holds the policyholder group from the most recent build.
        /// CreateVersicherungsnehmerExpanderEfi replaces it, and the five Add methods below attach
        /// their fields to the instance it holds.
        /// </summary>
        internal BT_ErfassungsfeldInfo versicherungsnehmerExpander;
        internal void CreateVersicherungsnehmerExpanderEfi()
        {
            // This group carries GruppeOhneExpander, which the other expanders in this class do
            // not set, except the product-selection group.
            versicherungsnehmerExpander = new BT_ErfassungsfeldInfo
            {
                Schluessel = VersicherungsnehmerExpander,
                AnzeigeText = Versicherungsnehmer,
                Kennzeichen = BT_Kennzeichen.GruppeOhneExpander,
            };
        }

//-------------------------------

        internal BT_ErfassungsfeldInfo<DateTime?> geburtsdatumVNEfi;

        internal void AddGeburtsdatumVNEfi()
        {
            // Max is read from the clock when the field is built, so the latest allowed birth date
            // is the moment of the build. A later rebuild moves that limit forward.
            geburtsdatumVNEfi = new BT_ErfassungsfeldInfo<DateTime?>
            {
                Schluessel = Schlüssel.SetWertGeburtsdatumVN,
                AnzeigeText = Geburtsdatum,
                PflichtFeld = true,
                Max = DateTime.Now,
            };
            // The field is attached with a getter and a setter delegate. Its key has to be the
            // exact name of a SetWert* method, because SetWert looks up the setter by the key's
            // text.
            geburtsdatumVNEfi.AddTo(versicherungsnehmerExpander, GetWertGeburtsdatumVN, SetWertGeburtsdatumVN);
        }

//-------------------------------

        internal BT_ErfassungsfeldInfo<string> beruflicheStellungVNEfi;

        internal void AddBeruflicheStellungVNEfi()
        {
            // The choices come from the shared BeruflicheStellungInfo.Liste. This value drives
            // three other parts of the group: the list for BerufsgruppeArbeitgeber, both Logik
            // methods and both conditions.
            beruflicheStellungVNEfi = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = Schlüssel.SetWertBeruflicheStellungVN,
                AnzeigeText = BeruflicheStellung,
                PflichtFeld = true,
                AuswahlListe = Auswahllisten.Allgemein.BeruflicheStellungInfo.Liste,
                UpdateNoetig = true,
            };
            beruflicheStellungVNEfi.AddTo(versicherungsnehmerExpander, GetWertBeruflicheStellungVN, SetWertBeruflicheStellungVN);
        }
        //-------------------------------

        internal BT_ErfassungsfeldInfo<string> dienststelleVNEfi;

        /// <summary>
        /// A required text field. It stays visible only when LogikFürDienststelleVN finds one of
        /// the two public-service values in beruflicheStellungVNEfi.
        /// </summary>
        internal void AddDienststelleVNEfi()
        {
            dienststelleVNEfi = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = Schlüssel.SetWertDienststelleVN,
                AnzeigeText = Dienststelle,
                PflichtFeld = true,
            };
            dienststelleVNEfi.AddTo(versicherungsnehmerExpander, GetWertDienststelleVN, SetWertDienststelleVN);
        }

//-------------------------------

        internal BT_ErfassungsfeldInfo<string> arbeitgeberVNEfi;

        /// <summary>
        /// A required text field. It stays visible only when LogikFürArbeitgeberVN finds one of the
        /// two Autohaus values in beruflicheStellungVNEfi.
        /// </summary>
        internal void AddArbeitgeberVNEfi()
        {
            arbeitgeberVNEfi = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = Schlüssel.SetWertArbeitgeberVN,
                AnzeigeText = Arbeitgeber,
                PflichtFeld = true,
            };
            arbeitgeberVNEfi.AddTo(versicherungsnehmerExpander, GetWertArbeitgeberVN, SetWertArbeitgeberVN);
        }

//-------------------------------

        internal BT_ErfassungsfeldInfo<string> berufsgruppeArbeitgeberVNEfi;

        internal void AddBerufsgruppeArbeitgeberVNEfi()
        {
            // The choices for this field depend on the current text of the BeruflicheStellung
            // field. They are computed once here, so a different selection changes the list only
            // after the group is built again.
            var aktuelleAuswahlGVGesellschaft = Auswahllisten.Allgemein.BerufsgruppeArbeitgeberInfo.ListeBerufsgruppeArbeitgeber(beruflicheStellungVNEfi.WertText());

            berufsgruppeArbeitgeberVNEfi = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = Schlüssel.SetWertBerufsgruppeArbeitgeberVN,
                AnzeigeText = BerufsgruppeArbeitgeber,
                PflichtFeld = true,
                AuswahlListe = aktuelleAuswahlGVGesellschaft,
                UpdateNoetig = true
            };
            berufsgruppeArbeitgeberVNEfi.AddTo(versicherungsnehmerExpander, GetWertBerufsgruppeArbeitgeberVN, SetWertBerufsgruppeArbeitgeberVN);
        }

        #endregion
        #region Logiken

        internal void LogikFürDienststelleVN()
        {
            // This compares the stored value with the display texts of two list entries. If Wert
            // is the Beamte text, the test is false, and the field stays visible with its value.
            // Any other value, including null, hides the field.
            if (beruflicheStellungVNEfi.Wert != Auswahllisten.Allgemein.BeruflicheStellungInfo.Beamte.Text
                && beruflicheStellungVNEfi.Wert != Auswahllisten.Allgemein.BeruflicheStellungInfo.ÖffentlicherDienst.Text)
            {
                dienststelleVNEfi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                // Clears the hidden field's value, so that a field the user cannot see holds no
                // Dienststelle.
                dienststelleVNEfi.Wert = null;
            }
        }

        internal void LogikFürArbeitgeberVN()
        {
            // This uses the same pattern as LogikFürDienststelleVN, with the two Autohaus entries.
            // Any other BeruflicheStellung value, including none, hides and clears the Arbeitgeber
            // field.
            if (beruflicheStellungVNEfi.Wert != Auswahllisten.Allgemein.BeruflicheStellungInfo.AutohausberechtigterNichtSelbständig.Text
                && beruflicheStellungVNEfi.Wert != Auswahllisten.Allgemein.BeruflicheStellungInfo.AutohausberechtigterSelbständig.Text)
            {
                arbeitgeberVNEfi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                arbeitgeberVNEfi.Wert = null;
            }
        }
        #endregion
        #region Bedingungen

        internal void AddAlleVersicherungsnehmerBedingungen()
        {
            // This pairs the key SetWertBeruflicheStellungVN, with a test for equality against the
            // Beamte and ÖffentlicherDienst texts, with the Dienststelle field key. It is the same
            // pair of values that LogikFürDienststelleVN tests on the server side, and the two
            // lists have to be changed together.
            var bedingungFürBeruflicheStellung = BT_BedingungFabrik.DelUnsichtbar(
                Schlüssel.SetWertBeruflicheStellungVN,
                BT_Vergleich.Gleich,
                new[]
                {
                    Auswahllisten.Allgemein.BeruflicheStellungInfo.Beamte.Text, Auswahllisten.Allgemein.BeruflicheStellungInfo.ÖffentlicherDienst.Text
                },
                Schlüssel.SetWertDienststelleVN);

            // The target key here is SetWertArbeitgeberVN, tested against the same two Autohaus
            // texts that LogikFürArbeitgeberVN uses. Keep both lists in step.
            var bedingungFürBerufsgruppeArbeitgeber = BT_BedingungFabrik.DelUnsichtbar(
                Schlüssel.SetWertBeruflicheStellungVN, BT_Vergleich.Gleich,
                new[]
                {
                    Auswahllisten.Allgemein.BeruflicheStellungInfo.AutohausberechtigterNichtSelbständig.Text,
                    Auswahllisten.Allgemein.BeruflicheStellungInfo.AutohausberechtigterSelbständig.Text
                },
                Schlüssel.SetWertArbeitgeberVN);

            // Both conditions go onto the group expander, not onto the fields they name. They
            // refer to fields by key only, so the keys must match those set in the Add methods.
            versicherungsnehmerExpander.AddBedingung(bedingungFürBeruflicheStellung);

            versicherungsnehmerExpander.AddBedingung(bedingungFürBerufsgruppeArbeitgeber);
        }
        #endregion
        #region dummys

        private DateTime? dummyGeburtsdatumVN;
        /// <summary>
        /// Every getter in this class ignores its efi argument and returns only the backing field.
        /// For this reason, GetKfzProdukte and GetAuswahlSteuerung can call getters with null.
        /// </summary>
        internal object GetWertGeburtsdatumVN(BT_ErfassungsfeldInfo efi)
        {
            return dummyGeburtsdatumVN;
        }

        internal void SetWertGeburtsdatumVN(BT_ErfassungsfeldInfo efi)
        {
            // Every setter in this class rejects a null efi before reading from it. SetWert always
            // passes a non-null list item.
            if (efi == null) throw new NullReferenceException();
            // WertDatum reads the field's value as a date. The result stays in the backing field
            // until the next SetWert, and GetWertGeburtsdatumVN returns it on the next build.
            dummyGeburtsdatumVN = efi.WertDatum();
        }

        private String dummyBeruflicheStellungVN;
        internal object GetWertBeruflicheStellungVN(BT_ErfassungsfeldInfo efi)
        {
            return dummyBeruflicheStellungVN;
        }

        internal void SetWertBeruflicheStellungVN(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            // The stored text is what GetWertBeruflicheStellungVN supplies when the group is built
            // again. From that build the Logik methods and the BerufsgruppeArbeitgeber list are
            // evaluated against the new choice.
            dummyBeruflicheStellungVN = efi.WertText();
        }

        private String dummyDienststelleVN;
        internal object GetWertDienststelleVN(BT_ErfassungsfeldInfo efi)
        {
            return dummyDienststelleVN;
        }

        internal void SetWertDienststelleVN(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyDienststelleVN = efi.WertText();
        }

        private String dummyArbeitgeberVN;
        internal object GetWertArbeitgeberVN(BT_ErfassungsfeldInfo efi)
        {
            return dummyArbeitgeberVN;
        }

        internal void SetWertArbeitgeberVN(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyArbeitgeberVN = efi.WertText();
        }

        /// <summary>
        /// Backing value for the field that AddBerufsgruppeArbeitgeberVNEfi builds. The setter
        /// stores whatever text arrives, without checking it against the list for the current
        /// BeruflicheStellung.
        /// </summary>
        private String dummyBerufsgruppeArbeitgeberVN;
        internal object GetWertBerufsgruppeArbeitgeberVN(BT_ErfassungsfeldInfo efi)
        {
            return dummyBerufsgruppeArbeitgeberVN;
        }

        internal void SetWertBerufsgruppeArbeitgeberVN(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyBerufsgruppeArbeitgeberVN = efi.WertText();
        }
        #endregion
        #endregion

        #region Angebot

        #region Steuerung
        /// <summary>
        /// The tab object from the most recent Angebot build. GetKfzProdukte adds to this field
        /// directly, so it has to be set before the product methods run.
        /// </summary>
        private BT_ErfassungsfeldInfo angebotTab;
        internal BT_ErfassungsfeldInfo GetAngebotSteuerung()
        {
            // GetAngebotTab returns a new object rather than setting the field, so this assignment
            // is what makes angebotTab available to GetKfzProdukte below.
            angebotTab = GetAngebotTab();
            // The policyholder group is rebuilt on every request for this tab and is always
            // attached first.
            BT_ErfassungsfeldInfo versicherungsEfi = GetVersicherungsnehmerExpander();
            versicherungsEfi.AddTo(angebotTab);
            // Of these five calls, only GetKfzProdukte adds a child to angebotTab.
            GetSachProdukte();
            GetHaftpflichtProdukte();
            GetUnfallProdukte();
            GetKfzProdukte();
            GetRechtsschutzProdukte();
            return angebotTab;
        }


        /// <summary>
        /// The key "Angebot" must match the workflow step and the key checked in
        /// GetOBRENIXErfassungsfeld. The local variable shadows the angebotTab field, so the result
        /// has to be assigned to the field by the caller.
        /// </summary>
        internal BT_ErfassungsfeldInfo GetAngebotTab()
        {
            var angebotTab = new BT_ErfassungsfeldInfo
            {
                Schluessel = "Angebot",
                AnzeigeText = "Angebot"
            };
            return angebotTab;
        }
        #region Produkte
        internal void GetSachProdukte()
        {
        }

        internal void GetHaftpflichtProdukte()
        {
        }

        internal void GetUnfallProdukte()
        {
        }

        internal void GetKfzProdukte()
        {
            // The getter returns object, so the value is cast to bool? and null falls back to
            // false. Example: if the backing field was never set, or holds false, no Kfz expander
            // is shown. It is shown only after SetWertHaftpflichtKaskoInsassenunfallJaNein has
            // stored true from the Auswahl tab.
            if ((bool?)GetWertHaftpflichtKaskoInsassenunfallJaNein(null) ?? false)
            {
                BT_ErfassungsfeldInfo efi=GetHaftpflichtKaskoInsassenunfallExpander();
                // This uses Add on the tab field instead of AddTo, which the other expanders use.
                // It relies on GetAngebotSteuerung having assigned angebotTab earlier in the same
                // build.
                angebotTab.Add(efi);
            }
        }

        internal void GetRechtsschutzProdukte()
        {
        }

        #endregion
        #endregion
        #region KFZ
        /// <summary>
        /// Create must run before AddKfzKundenanliegenEfi, because the Add method attaches to the
        /// haftpflichtKaskoInsassenunfallExpander field.
        /// </summary>
        internal BT_ErfassungsfeldInfo GetHaftpflichtKaskoInsassenunfallExpander()
        {
            CreateHaftpflichtKaskoInsassenunfallExpanderEfi();
            AddKfzKundenanliegenEfi();
            return haftpflichtKaskoInsassenunfallExpander;
        }

        internal BT_ErfassungsfeldInfo haftpflichtKaskoInsassenunfallExpander;
        internal void CreateHaftpflichtKaskoInsassenunfallExpanderEfi()
        {
            // No Kennzeichen is set here, unlike the policyholder and product-selection groups.
            haftpflichtKaskoInsassenunfallExpander = new BT_ErfassungsfeldInfo
            {
                Schluessel = KfzHaftpflichtKaskoInsassenunfallExpander,
                AnzeigeText = KfzHaftpflichtKaskoInsassenunfall
            };
        }
        //-------------------------------

        internal BT_ErfassungsfeldInfo<string> kfzKundenanliegenEfi;

        internal void AddKfzKundenanliegenEfi()
        {
            // A required selection. Its choices come from KfzKundenanliegenInfo.Liste.
            kfzKundenanliegenEfi = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = Schlüssel.SetWertKfzKundenanliegen,
                AnzeigeText = Kundenanliegen,
                PflichtFeld = true,
                AuswahlListe = Auswahllisten.Kfz.KfzKundenanliegenInfo.Liste,
            };
            kfzKundenanliegenEfi.AddTo(haftpflichtKaskoInsassenunfallExpander, GetWertKfzKundenanliegen, SetWertKfzKundenanliegen);
        }

//--------------
        
        internal String dummyKfzKundenanliegen;
        internal object GetWertKfzKundenanliegen(BT_ErfassungsfeldInfo efi)
        {
            return dummyKfzKundenanliegen;
        }

        internal void SetWertKfzKundenanliegen(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyKfzKundenanliegen = efi.WertText();
        }

        #endregion
        #endregion
        #region Tabs
        /// <summary>
        /// Builds the group of five product toggles that heads the Auswahl tab. The values of these
        /// toggles decide which detail expanders GetAuswahlSteuerung attaches after it.
        /// </summary>
        internal BT_ErfassungsfeldInfo GetProduktauswahlOBRENIXExpander()
        {
            CreateProduktauswahlOBRENIXExpanderEfi();
            AddSachJaNeinEfi();
            AddHaftplichtJaNeinEfi();
            AddUnfallJaNeinEfi();
            AddKfzJaNeinEfi();
            AddRechtsschutzJaNeinEfi();
            return produktauswahlOBRENIXExpander;
        }
        internal BT_ErfassungsfeldInfo produktauswahlOBRENIXExpander;

        internal void CreateProduktauswahlOBRENIXExpanderEfi()
        {
            // This group and the policyholder group are the only ones built with
            // GruppeOhneExpander.
            produktauswahlOBRENIXExpander = new BT_ErfassungsfeldInfo
            {
                Schluessel = ProduktauswahlOBRENIXExpander,
                AnzeigeText = ProduktauswahlOBRENIX,
                Kennzeichen = BT_Kennzeichen.GruppeOhneExpander
            };
        }

        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> sachJaNeinEfi;
        internal void AddSachJaNeinEfi()
        {
            // The five product toggles are the only yes/no fields here with StandardWert true and
            // UpdateNoetig set. The detail toggles below use StandardWert false and leave
            // UpdateNoetig unset.
            sachJaNeinEfi = new BT_ErfassungsfeldInfo<bool?>()
            {
                Schluessel = Schlüssel.SetWertSachJaNein,
                AnzeigeText = Sach,
                StandardWert = true,
                UpdateNoetig = true,
                PflichtFeld = true,
            };
            sachJaNeinEfi.AddTo(produktauswahlOBRENIXExpander, GetWertSachJaNein, SetWertSachJaNein);
        }
        private bool? dummySachJaNein;
        internal object GetWertSachJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummySachJaNein;
        }

        internal void SetWertSachJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            // WertBool reads the toggle as bool?. GetAuswahlSteuerung unboxes this stored value
            // into a plain bool, so it needs a non-null value here.
            dummySachJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> haftplichtJaNeinEfi;
        internal void AddHaftplichtJaNeinEfi()
        {
            // Same settings as the Sach toggle. Its value decides whether GetHaftpflichtExpander
            // is attached to the Auswahl tab.
            haftplichtJaNeinEfi = new BT_ErfassungsfeldInfo<bool?>()
            {
                Schluessel = Schlüssel.SetWertHaftplichtJaNein,
                AnzeigeText = Haftplicht,
                StandardWert = true,
                UpdateNoetig = true,
                PflichtFeld = true,
            };
            haftplichtJaNeinEfi.AddTo(produktauswahlOBRENIXExpander, GetWertHaftplichtJaNein, SetWertHaftplichtJaNein);
        }

        private bool? dummyHaftplichtJaNein;
        internal object GetWertHaftplichtJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyHaftplichtJaNein;
        }

        internal void SetWertHaftplichtJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyHaftplichtJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> unfallJaNeinEfi;
        internal void AddUnfallJaNeinEfi()
        {
            // Same settings as the Sach toggle. Its value decides whether GetUnfallExpander is
            // attached to the Auswahl tab.
            unfallJaNeinEfi = new BT_ErfassungsfeldInfo<bool?>()
            {
                Schluessel = Schlüssel.SetWertUnfallJaNein,
                AnzeigeText = Unfall,
                StandardWert = true,
                UpdateNoetig = true,
                PflichtFeld = true,
            };
            unfallJaNeinEfi.AddTo(produktauswahlOBRENIXExpander, GetWertUnfallJaNein, SetWertUnfallJaNein);
        }
        private bool? dummyUnfallJaNein;
        internal object GetWertUnfallJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyUnfallJaNein;
        }

        internal void SetWertUnfallJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyUnfallJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> kfzJaNeinEfi;
        internal void AddKfzJaNeinEfi()
        {
            // Same settings as the Sach toggle. Its value decides whether GetKfzExpander is
            // attached to the Auswahl tab.
            kfzJaNeinEfi = new BT_ErfassungsfeldInfo<bool?>()
            {
                Schluessel = Schlüssel.SetWertKfzJaNein,
                AnzeigeText = Kfz,
                StandardWert = true,
                UpdateNoetig = true,
                PflichtFeld = true,
            };
            kfzJaNeinEfi.AddTo(produktauswahlOBRENIXExpander, GetWertKfzJaNein, SetWertKfzJaNein);
        }
        private bool? dummyKfzJaNein;
        internal object GetWertKfzJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyKfzJaNein;
        }

        internal void SetWertKfzJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyKfzJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> rechtsschutzJaNeinEfi;
        internal void AddRechtsschutzJaNeinEfi()
        {
            // Same settings as the Sach toggle. Its value decides whether GetRechtsschutzExpander
            // is attached to the Auswahl tab.
            rechtsschutzJaNeinEfi = new BT_ErfassungsfeldInfo<bool?>()
            {
                Schluessel = Schlüssel.SetWertRechtsschutzJaNein,
                AnzeigeText = Rechtsschutz,
                StandardWert = true,
                UpdateNoetig = true,
                PflichtFeld = true,
            };
            rechtsschutzJaNeinEfi.AddTo(produktauswahlOBRENIXExpander, GetWertRechtsschutzJaNein, SetWertRechtsschutzJaNein);
        }
        private bool? dummyRechtsschutzJaNein;
        internal object GetWertRechtsschutzJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyRechtsschutzJaNein;
        }

        internal void SetWertRechtsschutzJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyRechtsschutzJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo GetHaftpflichtExpander()
        {
            // Creates the liability expander, then attaches nine yes/no fields in the order shown.
            // The order of these calls is the order the fields are added to haftplichtExpander.
            CreateHaftplichtExpanderEfi();
            AddPrivathaftpflichtJaNeinEfi();
            AddDiensthaftpflichtJaNeinEfi();
            AddBauherrnJaNeinEfi();
            AddHundehalterJaNeinEfi();
            AddPferdehalterJaNeinEfi();
            AddGewässerschadenJaNeinEfi();
            AddHausGrundbesitzJaNeinEfi();
            AddVermögensschadenhaftpflichtJaNeinEfi();
            AddWassersporthaftpflichtJaNeinEfi();
            return haftplichtExpander;
        }

        internal BT_ErfassungsfeldInfo haftplichtExpander;
        internal void CreateHaftplichtExpanderEfi()
        {
            haftplichtExpander = new BT_ErfassungsfeldInfo
            {
                Schluessel = HaftplichtExpander,
                AnzeigeText = Haftplicht,
            };
        }
//--------------

        internal BT_ErfassungsfeldInfo<bool?> privathaftpflichtJaNein;
        internal void AddPrivathaftpflichtJaNeinEfi()
        {
            // Each liability sub-toggle starts as false and is required. The field name has no Efi
            // suffix, but it follows the same Add, getter and setter pattern as the others.
            privathaftpflichtJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertPrivathaftpflichtJaNein,
                AnzeigeText = Privathaftpflicht,
                StandardWert = false,
                PflichtFeld = true,
            };
            privathaftpflichtJaNein.AddTo(haftplichtExpander, GetWertPrivathaftpflichtJaNein, SetWertPrivathaftpflichtJaNein);
        }

        /// <summary>
        /// Unlike the product toggles, this backing field and the other sub-toggle fields are
        /// internal rather than private. Other code in the assembly can therefore read them
        /// directly.
        /// </summary>
        internal bool? dummyPrivathaftpflichtJaNein;
        internal object GetWertPrivathaftpflichtJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyPrivathaftpflichtJaNein;
        }

        internal void SetWertPrivathaftpflichtJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyPrivathaftpflichtJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> diensthaftpflichtJaNein;
        internal void AddDiensthaftpflichtJaNeinEfi()
        {
            diensthaftpflichtJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertDiensthaftpflichtJaNein,
                AnzeigeText = Diensthaftpflicht,
                StandardWert = false,
                PflichtFeld = true,
            };
            diensthaftpflichtJaNein.AddTo(haftplichtExpander, GetWertDiensthaftpflichtJaNein, SetWertDiensthaftpflichtJaNein);
        }

        internal bool? dummyDiensthaftpflichtJaNein;
        internal object GetWertDiensthaftpflichtJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyDiensthaftpflichtJaNein;
        }

        internal void SetWertDiensthaftpflichtJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyDiensthaftpflichtJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> bauherrnJaNein;
        internal void AddBauherrnJaNeinEfi()
        {
            bauherrnJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertBauherrnJaNein,
                AnzeigeText = Bauherrn,
                StandardWert = false,
                PflichtFeld = true,
            };
            bauherrnJaNein.AddTo(haftplichtExpander, GetWertBauherrnJaNein, SetWertBauherrnJaNein);
        }

        internal bool? dummyBauherrnJaNein;
        internal object GetWertBauherrnJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyBauherrnJaNein;
        }

        internal void SetWertBauherrnJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyBauherrnJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> hundehalterJaNein;
        internal void AddHundehalterJaNeinEfi()
        {
            hundehalterJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertHundehalterJaNein,
                AnzeigeText = Hundehalter,
                StandardWert = false,
                PflichtFeld = true,
            };
            hundehalterJaNein.AddTo(haftplichtExpander, GetWertHundehalterJaNein, SetWertHundehalterJaNein);
        }

        internal bool? dummyHundehalterJaNein;
        internal object GetWertHundehalterJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyHundehalterJaNein;
        }

        internal void SetWertHundehalterJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyHundehalterJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> pferdehalterJaNein;
        internal void AddPferdehalterJaNeinEfi()
        {
            pferdehalterJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertPferdehalterJaNein,
                AnzeigeText = Pferdehalter,
                StandardWert = false,
                PflichtFeld = true,
            };
            pferdehalterJaNein.AddTo(haftplichtExpander, GetWertPferdehalterJaNein, SetWertPferdehalterJaNein);
        }

        internal bool? dummyPferdehalterJaNein;
        internal object GetWertPferdehalterJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyPferdehalterJaNein;
        }

        internal void SetWertPferdehalterJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyPferdehalterJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> gewässerschadenJaNein;
        internal void AddGewässerschadenJaNeinEfi()
        {
            gewässerschadenJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertGewässerschadenJaNein,
                AnzeigeText = Gewässerschaden,
                StandardWert = false,
                PflichtFeld = true,
            };
            gewässerschadenJaNein.AddTo(haftplichtExpander, GetWertGewässerschadenJaNein, SetWertGewässerschadenJaNein);
        }

        internal bool? dummyGewässerschadenJaNein;
        internal object GetWertGewässerschadenJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyGewässerschadenJaNein;
        }

        internal void SetWertGewässerschadenJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyGewässerschadenJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> hausGrundbesitzJaNein;
        internal void AddHausGrundbesitzJaNeinEfi()
        {
            hausGrundbesitzJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertHausGrundbesitzJaNein,
                AnzeigeText = HausGrundbesitz,
                StandardWert = false,
                PflichtFeld = true,
            };
            hausGrundbesitzJaNein.AddTo(haftplichtExpander, GetWertHausGrundbesitzJaNein, SetWertHausGrundbesitzJaNein);
        }

        internal bool? dummyHausGrundbesitzJaNein;
        internal object GetWertHausGrundbesitzJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyHausGrundbesitzJaNein;
        }

        internal void SetWertHausGrundbesitzJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyHausGrundbesitzJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> vermögensschadenhaftpflichtJaNein;
        internal void AddVermögensschadenhaftpflichtJaNeinEfi()
        {
            vermögensschadenhaftpflichtJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertVermögensschadenhaftpflichtJaNein,
                AnzeigeText = Vermögensschadenhaftpflicht,
                StandardWert = false,
                PflichtFeld = true,
            };
            vermögensschadenhaftpflichtJaNein.AddTo(haftplichtExpander, GetWertVermögensschadenhaftpflichtJaNein, SetWertVermögensschadenhaftpflichtJaNein);
        }

        internal bool? dummyVermögensschadenhaftpflichtJaNein;
        internal object GetWertVermögensschadenhaftpflichtJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyVermögensschadenhaftpflichtJaNein;
        }

        internal void SetWertVermögensschadenhaftpflichtJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyVermögensschadenhaftpflichtJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> wassersporthaftpflichtJaNein;
        internal void AddWassersporthaftpflichtJaNeinEfi()
        {
            wassersporthaftpflichtJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertWassersporthaftpflichtJaNein,
                AnzeigeText = Wassersporthaftpflicht,
                StandardWert = false,
                PflichtFeld = true,
            };
            wassersporthaftpflichtJaNein.AddTo(haftplichtExpander, GetWertWassersporthaftpflichtJaNein, SetWertWassersporthaftpflichtJaNein);
        }

        internal bool? dummyWassersporthaftpflichtJaNein;
        internal object GetWertWassersporthaftpflichtJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyWassersporthaftpflichtJaNein;
        }

        internal void SetWertWassersporthaftpflichtJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyWassersporthaftpflichtJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo GetKfzExpander()
        {
            // Creates the Kfz expander, then attaches three toggles. The first of them,
            // HaftpflichtKaskoInsassenunfall, is the value that GetKfzProdukte checks on the
            // Angebot tab.
            CreateKfzExpanderEfi();
            AddHaftpflichtKaskoInsassenunfallJaNeinEfi();
            AddKfzÄnderungsanzeigeZentaTorJaNeinEfi();
            AddEVBJaNeinEfi();
            return kfzExpander;
        }

        internal BT_ErfassungsfeldInfo kfzExpander;
        internal void CreateKfzExpanderEfi()
        {
            kfzExpander = new BT_ErfassungsfeldInfo
            {
                Schluessel = KfzExpander,
                AnzeigeText = Kfz,
            };
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> haftpflichtKaskoInsassenunfallJaNein;
        internal void AddHaftpflichtKaskoInsassenunfallJaNeinEfi()
        {
            // This toggle links the two tabs. Setting it true here, on Auswahl, makes
            // GetKfzProdukte add the Kfz detail expander with Kundenanliegen on Angebot.
            haftpflichtKaskoInsassenunfallJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertHaftpflichtKaskoInsassenunfallJaNein,
                AnzeigeText = HaftpflichtKaskoInsassenunfall,
                StandardWert = false,
                PflichtFeld = true,
            };
            haftpflichtKaskoInsassenunfallJaNein.AddTo(kfzExpander, GetWertHaftpflichtKaskoInsassenunfallJaNein, SetWertHaftpflichtKaskoInsassenunfallJaNein);
        }

        internal bool? dummyHaftpflichtKaskoInsassenunfallJaNein;
        internal object GetWertHaftpflichtKaskoInsassenunfallJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyHaftpflichtKaskoInsassenunfallJaNein;
        }

        internal void SetWertHaftpflichtKaskoInsassenunfallJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            // Whatever is stored here is read by the bool? cast in GetKfzProdukte on the next
            // Angebot build.
            dummyHaftpflichtKaskoInsassenunfallJaNein = efi.WertBool();
        }
        //-------------------------
        internal BT_ErfassungsfeldInfo<bool?> kfzÄnderungsanzeigeZentaTorJaNein;
        internal void AddKfzÄnderungsanzeigeZentaTorJaNeinEfi()
        {
            // A required toggle, false by default, in the Kfz group. Nothing else in this class
            // reads its value.
            kfzÄnderungsanzeigeZentaTorJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertKfzÄnderungsanzeigeZentaTorJaNein,
                AnzeigeText = KfzÄnderungsanzeigeZentaTor,
                StandardWert = false,
                PflichtFeld = true,
            };
            kfzÄnderungsanzeigeZentaTorJaNein.AddTo(kfzExpander, GetWertKfzÄnderungsanzeigeZentaTorJaNein, SetWertKfzÄnderungsanzeigeZentaTorJaNein);
        }

        internal bool? dummyKfzÄnderungsanzeigeZentaTorJaNein;
        internal object GetWertKfzÄnderungsanzeigeZentaTorJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyKfzÄnderungsanzeigeZentaTorJaNein;
        }

        internal void SetWertKfzÄnderungsanzeigeZentaTorJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyKfzÄnderungsanzeigeZentaTorJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> eVBJaNein;
        internal void AddEVBJaNeinEfi()
        {
            // A required toggle, false by default, in the Kfz group. Nothing else in this class
            // reads its value.
            eVBJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertEVBJaNein,
                AnzeigeText = EVB,
                StandardWert = false,
                PflichtFeld = true,
            };
            eVBJaNein.AddTo(kfzExpander, GetWertEVBJaNein, SetWertEVBJaNein);
        }

        internal bool? dummyEVBJaNein;
        internal object GetWertEVBJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyEVBJaNein;
        }

        internal void SetWertEVBJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyEVBJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo GetRechtsschutzExpander()
        {
            // Creates the expander first, then adds its single toggle.
            CreateRechtsschutzExpanderEfi();
            AddPrivatBerufVerkehrJaNeinEfi();
            return rechtsschutzExpander;
        }
        internal BT_ErfassungsfeldInfo rechtsschutzExpander;
        internal void CreateRechtsschutzExpanderEfi()
        {
            rechtsschutzExpander = new BT_ErfassungsfeldInfo
            {
                Schluessel = RechtsschutzExpander,
                AnzeigeText = Rechtsschutz,
            };
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> privatBerufVerkehrJaNein;
        internal void AddPrivatBerufVerkehrJaNeinEfi()
        {
            privatBerufVerkehrJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertPrivatBerufVerkehrJaNein,
                AnzeigeText = PrivatBerufVerkehr,
                StandardWert = false,
                PflichtFeld = true,
            };
            privatBerufVerkehrJaNein.AddTo(rechtsschutzExpander, GetWertPrivatBerufVerkehrJaNein, SetWertPrivatBerufVerkehrJaNein);
        }

        internal bool? dummyPrivatBerufVerkehrJaNein;
        internal object GetWertPrivatBerufVerkehrJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyPrivatBerufVerkehrJaNein;
        }

        internal void SetWertPrivatBerufVerkehrJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyPrivatBerufVerkehrJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo GetSachExpander()
        {
            // Creates the Sach expander, then attaches six yes/no fields in the order shown.
            CreateSachExpanderEfi();
            AddHausratUndGlasSchutzJaNeinEfi();
            AddHaushaltGlasSchutzJaNeinEfi();
            AddWohngebäudeSchutzJaNeinEfi();
            AddWohngebäudeGlasSchutzJaNeinEfi();
            AddBauleistungJaNeinEfi();
            AddRohbauSchutzJaNeinEfi();
            return sachExpander;
        }

        internal BT_ErfassungsfeldInfo sachExpander;
        internal void CreateSachExpanderEfi()
        {
            sachExpander = new BT_ErfassungsfeldInfo
            {
                Schluessel = SachExpander,
                AnzeigeText = Sach,
            };
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> hausratUndGlasSchutzJaNein;
        internal void AddHausratUndGlasSchutzJaNeinEfi()
        {
            hausratUndGlasSchutzJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertHausratUndGlasSchutzJaNein,
                AnzeigeText = HausratUndGlasSchutz,
                StandardWert = false,
                PflichtFeld = true,
            };
            hausratUndGlasSchutzJaNein.AddTo(sachExpander, GetWertHausratUndGlasSchutzJaNein, SetWertHausratUndGlasSchutzJaNein);
        }

        internal bool? dummyHausratUndGlasSchutzJaNein;
        internal object GetWertHausratUndGlasSchutzJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyHausratUndGlasSchutzJaNein;
        }

        internal void SetWertHausratUndGlasSchutzJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyHausratUndGlasSchutzJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> haushaltGlasSchutzJaNein;
        internal void AddHaushaltGlasSchutzJaNeinEfi()
        {
            haushaltGlasSchutzJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertHaushaltGlasSchutzJaNein,
                AnzeigeText = HaushaltGlasSchutz,
                StandardWert = false,
                PflichtFeld = true,
            };
            haushaltGlasSchutzJaNein.AddTo(sachExpander, GetWertHaushaltGlasSchutzJaNein, SetWertHaushaltGlasSchutzJaNein);
        }

        internal bool? dummyHaushaltGlasSchutzJaNein;
        internal object GetWertHaushaltGlasSchutzJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyHaushaltGlasSchutzJaNein;
        }

        internal void SetWertHaushaltGlasSchutzJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyHaushaltGlasSchutzJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> wohngebäudeSchutzJaNein;
        internal void AddWohngebäudeSchutzJaNeinEfi()
        {
            wohngebäudeSchutzJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertWohngebäudeSchutzJaNein,
                AnzeigeText = WohngebäudeSchutz,
                StandardWert = false,
                PflichtFeld = true,
            };
            wohngebäudeSchutzJaNein.AddTo(sachExpander, GetWertWohngebäudeSchutzJaNein, SetWertWohngebäudeSchutzJaNein);
        }

        internal bool? dummyWohngebäudeSchutzJaNein;
        internal object GetWertWohngebäudeSchutzJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyWohngebäudeSchutzJaNein;
        }

        internal void SetWertWohngebäudeSchutzJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyWohngebäudeSchutzJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> wohngebäudeGlasSchutzJaNein;
        internal void AddWohngebäudeGlasSchutzJaNeinEfi()
        {
            wohngebäudeGlasSchutzJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertWohngebäudeGlasSchutzJaNein,
                AnzeigeText = WohngebäudeGlasSchutz,
                StandardWert = false,
                PflichtFeld = true,
            };
            wohngebäudeGlasSchutzJaNein.AddTo(sachExpander, GetWertWohngebäudeGlasSchutzJaNein, SetWertWohngebäudeGlasSchutzJaNein);
        }

        internal bool? dummyWohngebäudeGlasSchutzJaNein;
        internal object GetWertWohngebäudeGlasSchutzJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyWohngebäudeGlasSchutzJaNein;
        }

        internal void SetWertWohngebäudeGlasSchutzJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyWohngebäudeGlasSchutzJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> bauleistungJaNein;
        internal void AddBauleistungJaNeinEfi()
        {
            // The display text constant used here is Bausleistung, while the key and field use
            // Bauleistung. The two names are separate constants.
            bauleistungJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertBauleistungJaNein,
                AnzeigeText = Bausleistung,
                StandardWert = false,
                PflichtFeld = true,
            };
            bauleistungJaNein.AddTo(sachExpander, GetWertBauleistungJaNein, SetWertBauleistungJaNein);
        }

        internal bool? dummyBauleistungJaNein;
        internal object GetWertBauleistungJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyBauleistungJaNein;
        }

        internal void SetWertBauleistungJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyBauleistungJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> rohbauSchutzJaNein;
        internal void AddRohbauSchutzJaNeinEfi()
        {
            rohbauSchutzJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertRohbauSchutzJaNein,
                AnzeigeText = RohbauSchutz,
                StandardWert = false,
                PflichtFeld = true,
            };
            rohbauSchutzJaNein.AddTo(sachExpander, GetWertRohbauSchutzJaNein, SetWertRohbauSchutzJaNein);
        }

        internal bool? dummyRohbauSchutzJaNein;
        internal object GetWertRohbauSchutzJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyRohbauSchutzJaNein;
        }

        internal void SetWertRohbauSchutzJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyRohbauSchutzJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo GetUnfallExpander()
        {
            // Creates the Unfall expander, then attaches three yes/no fields in the order shown.
            CreateUnfallExpanderEfi();
            AddKinderErwachseneJaNeinEfi();
            AddKinderInvaliditätsSchutzJaNeinEfi();
            AddStationäreKrankenZVJaNeinEfi();
            return unfallExpander;
        }

        internal BT_ErfassungsfeldInfo unfallExpander;
        internal void CreateUnfallExpanderEfi()
        {
            unfallExpander = new BT_ErfassungsfeldInfo
            {
                Schluessel = UnfallExpander,
                AnzeigeText = Unfall,
            };
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> kinderErwachseneJaNein;
        internal void AddKinderErwachseneJaNeinEfi()
        {
            kinderErwachseneJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertKinderErwachseneJaNein,
                AnzeigeText = KinderErwachsene,
                StandardWert = false,
                PflichtFeld = true,
            };
            kinderErwachseneJaNein.AddTo(unfallExpander, GetWertKinderErwachseneJaNein, SetWertKinderErwachseneJaNein);
        }

        internal bool? dummyKinderErwachseneJaNein;
        internal object GetWertKinderErwachseneJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyKinderErwachseneJaNein;
        }

        internal void SetWertKinderErwachseneJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyKinderErwachseneJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> kinderInvaliditätsSchutzJaNein;
        internal void AddKinderInvaliditätsSchutzJaNeinEfi()
        {
            kinderInvaliditätsSchutzJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertKinderInvaliditätsSchutzJaNein,
                AnzeigeText = KinderInvaliditätsSchutz,
                StandardWert = false,
                PflichtFeld = true,
            };
            kinderInvaliditätsSchutzJaNein.AddTo(unfallExpander, GetWertKinderInvaliditätsSchutzJaNein, SetWertKinderInvaliditätsSchutzJaNein);
        }

        internal bool? dummyKinderInvaliditätsSchutzJaNein;
        internal object GetWertKinderInvaliditätsSchutzJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyKinderInvaliditätsSchutzJaNein;
        }

        internal void SetWertKinderInvaliditätsSchutzJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyKinderInvaliditätsSchutzJaNein = efi.WertBool();
        }
        //-------------------------

        internal BT_ErfassungsfeldInfo<bool?> stationäreKrankenZVJaNein;
        internal void AddStationäreKrankenZVJaNeinEfi()
        {
            stationäreKrankenZVJaNein = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = Schlüssel.SetWertStationäreKrankenZVJaNein,
                AnzeigeText = StationäreKrankenZV,
                StandardWert = false,
                PflichtFeld = true,
            };
            stationäreKrankenZVJaNein.AddTo(unfallExpander, GetWertStationäreKrankenZVJaNein, SetWertStationäreKrankenZVJaNein);
        }

        internal bool? dummyStationäreKrankenZVJaNein;
        internal object GetWertStationäreKrankenZVJaNein(BT_ErfassungsfeldInfo efi)
        {
            return dummyStationäreKrankenZVJaNein;
        }

        internal void SetWertStationäreKrankenZVJaNein(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null) throw new NullReferenceException();
            dummyStationäreKrankenZVJaNein = efi.WertBool();
        }
        //-------------------------
        #endregion
        #endregion



        public BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            // Passes the instance's own zugriffVerkaufsprodukt, set in the constructor, so callers
            // supply only the tab key and the check flag.
            BT_ErfassungsfeldInfo efi = GetOBRENIXErfassungsfeld(zugriffVerkaufsprodukt, _tabSchluessel, _pruefen);
            return efi;
        }

        /// <summary>
        /// Each EfiName must match a key that GetOBRENIXErfassungsfeld recognises. A step named
        /// differently would get no tab. Both steps use the default workflow step value, so only
        /// their names and order tell them apart.
        /// </summary>
        public override List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            List<WorkFlowSchrittDaten> workFlow = new List<WorkFlowSchrittDaten>();
            workFlow.Add(new WorkFlowSchrittDaten()
            {
                WorkFlowSchritt = default(BT_Enumerationen.BT_WorkFlowSchritt),
                DisplayName = "Auswahl",
                IstVoreinstellungsSeite = false,
                EfiName = "Auswahl"
            });
            // Angebot comes after Auswahl. The Kfz detail on Angebot depends on a toggle set on
            // Auswahl, so this order lets that value be stored before Angebot is built.
            workFlow.Add(new WorkFlowSchrittDaten()
            {
                WorkFlowSchritt = default(BT_Enumerationen.BT_WorkFlowSchritt),
                DisplayName = "Angebot",
                IstVoreinstellungsSeite = false,
                EfiName = "Angebot"
            });
            return workFlow;
        }

        public override void SetWert(List<BT_ErfassungsfeldInfo> _infos)
        {
            // A null list is rejected at once. A non-null list is processed in order, so an
            // exception partway through leaves the earlier items already applied.
            if (_infos == null) throw new ArgumentNullException("_efi", "SetWert benötigt gültiges EFI");
            foreach (BT_ErfassungsfeldInfo info in _infos)
            {
                // Only fields whose key starts with "SetWert" are dispatched. Example: a key of
                // "SetWertKfzJaNein" calls SetWertKfzJaNein(info). A group whose key has a
                // different prefix is not dispatched, but its children are still visited below.
                if (info.Schluessel.StartsWith("SetWert"))
                {
                    // NonPublic is needed because every setter here is internal. GetType() also
                    // finds methods on a derived type, and the name must match exactly, including
                    // umlauts.
                    MethodInfo setzer = GetType().GetMethod(info.Schluessel, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    // A key that starts with SetWert but has no matching method stops the whole
                    // pass with MissingMethodException. Items after it are not applied.
                    if (setzer == null) throw new MissingMethodException(GetType().Name, info.Schluessel);
                    // The setter receives the field object itself and reads the value from it,
                    // through WertText, WertBool or WertDatum.
                    setzer.Invoke(this, new object[] { info });
                }
                // Recurses depth-first, so a parent's setter runs before its children's setters,
                // and nested expanders at any depth are covered.
                if (info.KindInfos.Any()) SetWert(info.KindInfos);
            }
        }

        public override bool? ShowWeiterOhneBeratungsbogen(string _tab)
        {
            // Returns false for every tab key.
            return false;
        }

        public override bool? ShowWeiterOhnePruefung(string _tab)
        {
            // Returns null for every tab key. This differs from the false returned by
            // ShowWeiterOhneBeratungsbogen.
            return null;
        }

        public override string ZielDateiname(string _callPara)
        {
            // Returns null for every call parameter.
            return null;
        }

        public override bool KundenDatenUebernahmeDialogAnzeigen()
        {
            return false;
        }

        public BT_ErfassungsfeldInfo GetOBRENIXErfassungsfeld(IBiPROZugriffVerkaufsprodukt zugriffVerkaufsprodukt, string schlüssel, bool prüfen)
        {
            // Stays null for any key other than the two workflow names. The prüfen flag and the
            // zugriffVerkaufsprodukt parameter play no part in choosing which tab to build.
            BT_ErfassungsfeldInfo efi = null;
            if (schlüssel == "Auswahl")
            {
                efi = GetAuswahlSteuerung();
            }
            else if (schlüssel == "Angebot")
            {
                efi = GetAngebotSteuerung();
            }
            if (efi != null)
            {
                // These three raw values are cast to BT_Kennzeichen and added only to a tab that
                // was actually built. A null result gets no flags.
                efi.AddKennzeichen((BT_Kennzeichen)4194304);
                efi.AddKennzeichen((BT_Kennzeichen)1048576);
                efi.AddKennzeichen((BT_Kennzeichen)524288);
            }
            // This is a direct cast, so a TaaZugriff that does not implement IBiPROZugriffAntrag
            // throws InvalidCastException. It runs whether or not a tab was built.
            IBiPROZugriffAntrag zugriffAntrag = (IBiPROZugriffAntrag)zugriffVerkaufsprodukt.TaaZugriff;
            // The tab, the application data and a name built from the key are passed on. Example:
            // key "Angebot" gives "GetTabEfi_Angebot".
            BT_BasisOF.EfiXml(efi, zugriffAntrag.Antragsdaten, "GetTabEfi_" + schlüssel);
            return efi;
        }

        #region standardOberflächenSteuerung

        #region Auswahl
        internal BT_ErfassungsfeldInfo GetAuswahlSteuerung()
        {
            // The tab object is new on each call. The product-selection group is always its first
            // child, and the detail expanders follow in the order Sach, Haftpflicht, Unfall, Kfz,
            // Rechtsschutz.
            BT_ErfassungsfeldInfo auswahlTab = GetAuswahlTab();
            BT_ErfassungsfeldInfo produktauswahlExpander = GetProduktauswahlOBRENIXExpander();
            produktauswahlExpander.AddTo(auswahlTab);
            // This unboxes the getter's result into a plain bool, so it needs a non-null backing
            // value, which only SetWertSachJaNein writes. The same requirement holds for the four
            // checks below. Example: if dummySachJaNein is true, the Sach expander is attached.
            if ((bool)GetWertSachJaNein(null))
            {
                BT_ErfassungsfeldInfo sachBaufinanzierungExpander = GetSachExpander();
                sachBaufinanzierungExpander.AddTo(auswahlTab);
            }
            // When this toggle is true, the liability expander with its nine sub-toggles is
            // attached.
            if ((bool)GetWertHaftplichtJaNein(null))
            {
                BT_ErfassungsfeldInfo haftpflichBaufinanzierungExpander = GetHaftpflichtExpander();
                haftpflichBaufinanzierungExpander.AddTo(auswahlTab);
            }
            if ((bool)GetWertUnfallJaNein(null))
            {
                BT_ErfassungsfeldInfo unfallBaufinanzierungExpander = GetUnfallExpander();
                unfallBaufinanzierungExpander.AddTo(auswahlTab);
            }
            // When this toggle is true, the Kfz expander is attached, and with it the toggle that
            // GetKfzProdukte reads on the Angebot tab.
            if ((bool)GetWertKfzJaNein(null))
            {
                BT_ErfassungsfeldInfo kfzBaufinanzierungExpander = GetKfzExpander();
                kfzBaufinanzierungExpander.AddTo(auswahlTab);
            }
            if ((bool)GetWertRechtsschutzJaNein(null))
            {
                BT_ErfassungsfeldInfo rechtsschutzBaufinanzierungExpander = GetRechtsschutzExpander();
                rechtsschutzBaufinanzierungExpander.AddTo(auswahlTab);
            }

            return auswahlTab;
        }

        /// <summary>
        /// Key and display text "Auswahl" must match the workflow step and the key checked in
        /// GetOBRENIXErfassungsfeld.
        /// </summary>
        internal BT_ErfassungsfeldInfo GetAuswahlTab()
        {
            BT_ErfassungsfeldInfo auswahlTab = new BT_ErfassungsfeldInfo
            {
                Schluessel = "Auswahl",
                AnzeigeText = "Auswahl"
            };
            return auswahlTab;
        }
        #endregion
        #endregion

        /// <summary>
        /// The product access object that GetTabErfassungsfeld passes on. GetOBRENIXErfassungsfeld
        /// reads its TaaZugriff to get the application data.
        /// </summary>
        public IBiPROZugriffVerkaufsprodukt zugriffVerkaufsprodukt;

        public OBRENIX_OF()
        {
            // The field is filled once, when the instance is created, from the factory. Every
            // later tab request uses this same object.
            zugriffVerkaufsprodukt = BiPROVerkaufsproduktFabrik.ErzeugeVerkaufsprodukt();
        }
    }
}
