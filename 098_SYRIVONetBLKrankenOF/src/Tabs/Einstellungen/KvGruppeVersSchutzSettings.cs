/*
 * Builds a two-level settings group, "Versicherungsschutz" nested inside "Voreinstellungen", and
 * returns the outer one. The inner group is filled through virtual hooks. SetVoreinstellungen
 * calls SetRabattstufe, which adds nothing in this class.
 */
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.KrankenOF.Tabs.Einstellungen
{
    public class KvGruppeVersSchutzSettings
    {
        protected readonly BT_KrankenOF of;

        public KvGruppeVersSchutzSettings(BT_KrankenOF _of)
        {
            of = _of;
        }

        public virtual BT_ErfassungsfeldInfo GetGruppeEfis()
        {
            var efiGruppePeriode = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVoreinstellungen", "Voreinstellungen");
            var efiGruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVersicherungsschutz", "Versicherungsschutz");
            efiGruppePeriode.Add(efiGruppe);

            // Only the inner group is passed to the hooks, so any fields they add land under
            // "Versicherungsschutz".
            SetVoreinstellungen(efiGruppe);
            return efiGruppePeriode;
        }

        protected virtual void SetVoreinstellungen(BT_ErfassungsfeldInfo efi)
        {
            SetRabattstufe(efi);
        }

        /// <summary>
        /// The body is empty, so without an override the inner group stays empty.
        /// </summary>
        protected virtual void SetRabattstufe(BT_ErfassungsfeldInfo efi)
        {
        }
    }
}
