namespace SYRIVO.Net.BL.MELTENEX
{
    using static SYRIVO.MELTENEX.Enumerationen;
    using SYRIVO.Net.BL.Basis;

    /// <summary>
    ///     Konvertiert die Enumeration der <see cref="SYRIVO.Net.BL.Basis.BT_Enumerationen.SeitenID" /> in die
    ///     <see cref="SYRIVO.MELTENEX.Enumerationen.DokumentGruppe" /> und dient zur Selektion von Dokumenten für versch. Gruppen.
    /// </summary>
    public static class BT_DokumentIDZuDokumentGruppenKonverter
    {
        /// <summary>
        ///     Dokumenten Gruppe der Dokumenten Id.
        /// </summary>
        /// <param name="_dokumentID">
        ///     Die Dokumenten Id
        /// </param>
        /// <returns>
        ///     Dokumenten Gruppe
        /// </returns>
        public static DokumentGruppe GetDokumentGruppe(string _dokumentID)
        {
            // Each page ID is compared with the enum member's name, so the match is case-sensitive
            // and an unknown or null ID gives Undefiniert.
            if (BT_Enumerationen.SeitenID.VBAU_KFZ.ToString() == _dokumentID)
            {
                return DokumentGruppe.WFP;
            }

            if (BT_Enumerationen.SeitenID.Erstinformation_KFZ.ToString() == _dokumentID)
            {
                return DokumentGruppe.Ratenzahlung;
            }

            if (BT_Enumerationen.SeitenID.Mandat.ToString() == _dokumentID)
            {
                return DokumentGruppe.Mandat;
            }

            if (BT_Enumerationen.SeitenID.Beitragsmitteilung_KFZ.ToString() == _dokumentID)
            {
                return DokumentGruppe.Unterschriftsqoute_RechtausP_Punkt;
            }

            return DokumentGruppe.Undefiniert;
        }

        /// <summary>
        ///     Dokumenten Id einer Gruppe.
        /// </summary>
        /// <param name="_gruppe">
        ///     Dokumenten Gruppe
        /// </param>
        /// <returns>
        ///     Dokumenten Id
        /// </returns>
        public static SYRIVO.Net.BL.Basis.BT_Enumerationen.SeitenID GetDokumentID(DokumentGruppe _gruppe)
        {
            if (DokumentGruppe.WFP == _gruppe)
            {
                return BT_Enumerationen.SeitenID.VBAU_KFZ;
            }

            if (DokumentGruppe.Ratenzahlung == _gruppe)
            {
                return BT_Enumerationen.SeitenID.Erstinformation_KFZ;
            }

            if (DokumentGruppe.Mandat == _gruppe)
            {
                return BT_Enumerationen.SeitenID.Mandat;
            }

            // Every group not listed above, including Undefiniert, falls back to
            // Beitragsmitteilung_KFZ, so this method is not the exact reverse of
            // GetDokumentGruppe.
            return BT_Enumerationen.SeitenID.Beitragsmitteilung_KFZ;
        }
    }
}
