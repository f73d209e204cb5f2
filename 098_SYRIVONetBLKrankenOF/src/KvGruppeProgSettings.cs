/*
 * Builds the entry-field tree for the user and program settings group of a health-insurance offer
 * object. GetGruppeEfis starts from the top node made by GetGruppeBenutzer. If
 * HatProgEinstellungen is set, it adds one program-settings child that holds up to four settings
 * fields. Each Set method checks its own Hat flag and binds its field to the offer object's
 * GetWertProgrammeinstellungen and SetWertProgrammeinstellungen. The flags are read when
 * GetGruppeEfis runs, so any change to them must happen before that call.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.KrankenOF
{
    public class KvGruppeProgSettings
    {
        /// <summary>
        /// Offer object that supplies data, current user and broker, plus the getter and setter
        /// delegates that every settings field is bound to.
        /// </summary>
        protected readonly BT_KrankenOF of;

        /// <summary>
        /// All five flags start as true, so a fresh instance produces every field until a caller or
        /// subclass switches some off.
        /// </summary>
        public KvGruppeProgSettings(BT_KrankenOF _of)
        {
            of = _of;
            HatEinstiegAngebotPlus = true;
            HatBeratungsbogen = true;
            HatScanAntraege = true;
            HatManuelleRisikozuschlaege = true;
            HatProgEinstellungen = true;
        }

        public bool HatProgEinstellungen { get; set; }
        public bool HatEinstiegAngebotPlus { get; set; }
        public bool HatBeratungsbogen { get; set; }
        public bool HatScanAntraege { get; set; }
        public bool HatManuelleRisikozuschlaege { get; set; }

        public virtual BT_ErfassungsfeldInfo GetGruppeEfis()
        {
            BT_ErfassungsfeldInfo erfassungsfeldInfo_ = GetGruppeBenutzer();
            // With program settings off, the caller gets only the empty top node.
            if (!HatProgEinstellungen) return erfassungsfeldInfo_;

            // The program-settings node is copy-only, invisible and marked so its setter is not
            // called, even though the sub-fields added below carry setters.
            BT_ErfassungsfeldInfo efi_ = BT_KrankenEfiFactory.ProgrammeinstellungenEfi;
            efi_.AddKennzeichen(BT_Kennzeichen.NurKopierbar);
            efi_.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            efi_.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);

            // Sub-fields are added in this call order, so reordering these four lines reorders the
            // settings fields.
            SetEinstiegAngebotPlus(efi_);
            SetBeratungsbogenVoreinstellung(efi_);
            SetScanAntraegeVoreinstellung(efi_);
            SetManuelleRisikozuschlaege(efi_);

            erfassungsfeldInfo_.Add(efi_);
            return erfassungsfeldInfo_;
        }

        public BT_ErfassungsfeldInfo GetGruppeBenutzer()
        {
            BT_ErfassungsfeldInfo erfassungsfeldInfo_
                    = BT_ErfassungsfeldFabrik.InfoOberpunkt("nld_varx1",
                                "Benutzer- und Programmeinstellungen");
            // The top node itself is optional, whatever its children require.
            erfassungsfeldInfo_.PflichtFeld = false;

            return erfassungsfeldInfo_;
        }

        #region SetElemente

        protected void SetEinstiegAngebotPlus(BT_ErfassungsfeldInfo efi)
        {
            if (!HatEinstiegAngebotPlus) return;
            // The last argument true is passed the same way by all four settings fields.
            BT_KrankenEfiFactory.EinstiegAngebotPlusEFI.AddTo(efi,
                                                 of.GetWertProgrammeinstellungen,
                                                 of.SetWertProgrammeinstellungen, true);
        }

        protected void SetBeratungsbogenVoreinstellung(BT_ErfassungsfeldInfo efi)
        {
            if (!HatBeratungsbogen) return;
            // Unlike the other settings fields, this one is built from the offer data, the current
            // user and the current broker.
            BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(of.Daten,
                                                    of.AktuellerBenutzer,
                                                    of.AktuellerVermittler).
                AddTo(efi, of.GetWertProgrammeinstellungen,
                      of.SetWertProgrammeinstellungen, true);
        }

        protected void SetScanAntraegeVoreinstellung(BT_ErfassungsfeldInfo efi)
        {
            if (!HatScanAntraege) return;
            BT_KrankenEfiFactory.ScanAntraegeVoreinstellungEfi.
                AddTo(efi, of.GetWertProgrammeinstellungen,
                      of.SetWertProgrammeinstellungen, true);
        }

        protected void SetManuelleRisikozuschlaege(BT_ErfassungsfeldInfo efi)
        {
            if (!HatManuelleRisikozuschlaege) return;
            // The risk-surcharge field is built per current user.
            BT_KrankenEfiFactory.RisikozuschlaegeJNEfi(of.AktuellerBenutzer).
                AddTo(efi, of.GetWertProgrammeinstellungen,
                      of.SetWertProgrammeinstellungen, true);
        }

        #endregion
    }
}
