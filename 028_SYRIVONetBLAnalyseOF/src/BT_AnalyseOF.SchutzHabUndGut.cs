namespace SYRIVO.Net.BL.AnalyseOF
{
    using System.Linq;

    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.Benutzerverwaltung.API;
    using SYRIVO.Net.BL.Versorgungsanalyse;
    using SYRIVO.Net.BL.VersorgungBasis;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;

    /// <summary>
    /// Meldung: Die Meldungen kommen beim Versicherungscheck. In der Versorgung activeMeldungsBasis = custMeldungsBasis. In Versorgung verwendet activeMeld.
    /// </summary>
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// The add efis schutz hab und gut.
        /// </summary>
        /// <param name="pruefen">
        /// The pruefen.
        /// </param>
        /// <returns>
        /// The <see cref="BT_ErfassungsfeldInfo"/>.
        /// </returns>
        public BT_ErfassungsfeldInfo AddEfisSchutzHabUndGut(bool pruefen)
        {
            // The quick-check state is read once and applies to all four groups and to the button
            // row.
            var istSchnellCheck = this.AnalyseDaten.IstSchnellCheck(BT_ST_TeilanalyseArt.HabUndGut);

            // Blatt Absicherung Schutz Hab & Gut
            var efiSchutzHabundGut = new BT_ErfassungsfeldInfo("SchutzHabUndGut");

            // Fehlende Daten werden hinzu erstelle.
            if (this.AnalysePartnerDatenKunde == null)
            {
                // Creates empty partner data so that the group builders below have something to
                // read from.
                this.Kunde.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
            }

            // The order here sets the order of the groups on screen.
            efiSchutzHabundGut.Add(this.GetExpanderHausrat(pruefen, istSchnellCheck));
            efiSchutzHabundGut.Add(this.GetExpanderWohngebaeude(pruefen, istSchnellCheck));
            efiSchutzHabundGut.Add(this.GetExpanderGlas(pruefen, istSchnellCheck));
            efiSchutzHabundGut.Add(this.GetExpanderWeitere(pruefen, istSchnellCheck));

            // The "more input" button appears only in quick-check mode. Pressing it switches the
            // mode off.
            if (istSchnellCheck)
            {
                // The developer-view right is passed into the button row.
                var btnZeile = BT_AnalyseEfiFactory.GetButtonZeileWeitereEingabe(this.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht));
                efiSchutzHabundGut.Add(btnZeile);
            }

            return efiSchutzHabundGut;
        }

        /// <summary>
        /// Create a group with the type Hausrat with the Efis.
        /// </summary>
        /// <param name="pruefen">
        /// The is.
        /// </param>
        /// <param name="istSchnellCheck">
        /// The ist Schnell Check.
        /// </param>
        /// <returns>
        /// Group Efi with all contract information.
        /// </returns>
        private BT_ErfassungsfeldInfo GetExpanderHausrat(bool pruefen, bool istSchnellCheck)
        {
            var dataHausrat = new BT_ErfassungsfeldInfo("GrpHausrat", "Hausrat");
            this.AddEfisHabUndGutVertraege(pruefen, istSchnellCheck, dataHausrat, BT_GruppeRisikoSparte.Hausrat);
            return dataHausrat;
        }

        /// <summary>
        /// Holt sich alle Verträge und setzt die Efis für den Vertag zusammen.
        /// </summary>
        /// <param name="pruefen">The pruefen.</param>
        /// <param name="istSchnellCheck">Whether ist Schnell Check.</param>
        /// <returns>Group Efi with all contract information.</returns>
        private BT_ErfassungsfeldInfo GetExpanderWohngebaeude(bool pruefen, bool istSchnellCheck)
        {
            var info = new BT_ErfassungsfeldInfo("GrpWohngebaedeHausrat", "Wohngebäude");
            this.AddEfisHabUndGutVertraege(pruefen, istSchnellCheck, info, BT_GruppeRisikoSparte.Wohngebaeude);
            return info;
        }

        /// <summary>
        /// Create a group with the type Glas with the Efis.
        /// </summary>
        /// <param name="pruefen">
        /// The pruefen.
        /// </param>
        /// <param name="istSchnellCheck">
        /// The ist Schnell Check.
        /// </param>
        /// <returns>
        /// Group Efi with all contract information.
        /// </returns>
        private BT_ErfassungsfeldInfo GetExpanderGlas(bool pruefen, bool istSchnellCheck)
        {
            var info = new BT_ErfassungsfeldInfo("GrpGlasversicherung", "Glas");
            this.AddEfisHabUndGutVertraege(pruefen, istSchnellCheck, info, BT_GruppeRisikoSparte.Glas);
            return info;
        }

        /// <summary>
        /// The get expander weitere.
        /// </summary>
        /// <param name="pruefen">
        /// The pruefen.
        /// </param>
        /// <param name="istSchnellCheck">
        /// The ist Schnell Check.
        /// </param>
        /// <returns>
        /// The <see cref="BT_ErfassungsfeldInfo"/>.
        /// </returns>
        private BT_ErfassungsfeldInfo GetExpanderWeitere(bool pruefen, bool istSchnellCheck)
        {
            var info = new BT_ErfassungsfeldInfo("GrpWeitereHabUndGut", "Weitere Werte");
            this.AddEfisHabUndGutVertraege(pruefen, istSchnellCheck, info, BT_GruppeRisikoSparte.Weitere);
            return info;
        }

        /// <summary>
        /// This method finds out what the account or the gut is. And adds to the group expander all the accounts beloning to it. The method GetEfisVertragAttribute returns the account with all the fields belong to it. If there is no account, only the button is added.
        /// </summary>
        /// <param name="pruefen">
        /// Is the pruefung activ.
        /// </param>
        /// <param name="istSchnellCheck">
        /// The ist Schnell Check.
        /// </param>
        /// <param name="expander">
        /// The expander.
        /// </param>
        /// <param name="risikoSpartenGruppe">
        /// The risiko Sparten Gruppe.
        /// </param>
        private void AddEfisHabUndGutVertraege(bool pruefen, bool istSchnellCheck, BT_ErfassungsfeldInfo expander, BT_GruppeRisikoSparte risikoSpartenGruppe)
        {
            // Only the contracts of the requested property group are taken.
            var kompositVertraege = BT_Versorgungsanalyse.GetKompositVertraege(this.AnalysePartnerDatenKunde, risikoSpartenGruppe);
            // Sorting by number fixes the order, so the index suffix of each key matches the order
            // of reading.
            kompositVertraege.Sort(BT_VersorgungBasis.CompareNummerImVersicherungscheck);
            // The last contract after sorting gets the "another contract?" question.
            var letzterVertrag = kompositVertraege.LastOrDefault();

            // With no contract, one placeholder group with index 0 is shown that only asks whether
            // a contract exists.
            if (kompositVertraege.Count == 0)
            {
                expander.Add(this.GetEfisVertragAttribute(null, 0, false, pruefen, istSchnellCheck, risikoSpartenGruppe));
                return;
            }

            // idx is the position in the sorted list and becomes the key suffix, for example
            // "GrpKundeVersorgungRisiko0".
            var idx = 0;
            foreach (var vertrag in kompositVertraege)
            {
                var vertragIstLetzterVertrag = false;
                if (letzterVertrag != null && vertrag == letzterVertrag)
                {
                    vertragIstLetzterVertrag = true;
                }

                expander.Add(this.GetEfisVertragAttribute(vertrag, idx, pruefen, vertragIstLetzterVertrag, istSchnellCheck, risikoSpartenGruppe));
                idx++;
            }
        }

        /// <summary>
        /// Method finds out which account should be grouped together this method get created it.
        /// </summary>
        /// <param name="vertrag">
        /// An Account wich represents an existing one or an empty account.
        /// </param>
        /// <param name="idx">
        /// index of the account.
        /// </param>
        /// <param name="pruefen">
        /// check if the data makes sens.
        /// </param>
        /// <param name="istLetzterVertrag">
        /// iss this the last ventral.
        /// </param>
        /// <param name="istSchnellCheck">
        /// The ist Schnell Check.
        /// </param>
        /// <param name="gruppe">
        /// The gruppe.
        /// </param>
        /// <returns>
        /// All fields belonging to the account.
        /// </returns>
        private BT_ErfassungsfeldInfo GetEfisVertragAttribute(BT_KompositVertrag vertrag, int idx, bool pruefen, bool istLetzterVertrag, bool istSchnellCheck, BT_GruppeRisikoSparte? gruppe)
        {
            var parameterliste = new BT_Analyseparameter();
            parameterliste.Person = this.KundeAlsPerson;
            parameterliste.Vertrag = vertrag;
            parameterliste.Analyse = this.Analyse;

            // This key must keep the "GrpKundeVersorgungRisiko" prefix and a numeric suffix,
            // because the reader parses it.
            var anzContr = new BT_ErfassungsfeldInfo("GrpKundeVersorgungRisiko" + idx);

            // A null contract means the placeholder question group, with only the yes/no field and
            // the display text.
            if (vertrag == null)
            {
                BT_AnalyseEfiFactory.WeitereEingabe("Vertrag vorhanden?").AddTo(anzContr, parameterliste, this.GetWertKompositVertraege);
                this.CreateEfiAnzeigeText(anzContr, gruppe);
            }
            else
            {
                this.CreateEfiAnzeigeText(anzContr, vertrag);

                // Only glass and other valuables ask which household or building the cover belongs
                // to.
                if (gruppe == BT_GruppeRisikoSparte.Glas || gruppe == BT_GruppeRisikoSparte.Weitere)
                {
                    BT_AnalyseEfiFactory.WohngebaeudeHausrat(gruppe).AddTo(anzContr, parameterliste, this.GetWertKompositVertraege);
                }

                // Marks the group as linked to a real contract.
                anzContr.AddKennzeichen(BT_Kennzeichen.LinkVertraege);

                // Gemeinsamer Teil siehe AnzeigeEfisHabundGutVertrag
                this.AddEfiWohngebaeudeHausratVertrag(anzContr, parameterliste, istSchnellCheck);

                // Button wird angezeigt wenn es der letzte Vertrag dieser Kategorie ist.
                if (istLetzterVertrag)
                {
                    // The "another contract?" field is added to the last contract only, so at most
                    // one such question appears per group.
                    BT_AnalyseEfiFactory.WeitereEingabe("Weiteren Vertrag?").AddTo(anzContr, parameterliste, this.GetWertKompositVertraege);
                }

                // The date check runs only when checking is requested. Its message is attached to
                // the end-date field, keyed "VtrgEnde".
                if (pruefen && this.IstAblaufdatumVorBeginndatum(vertrag))
                {
                    var meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Objektspezifisch, "Das Ablaufdatum muss nach dem Beginn liegen.");
                    anzContr.KindInfos.FirstOrDefault(x => x.Schluessel == "VtrgEnde").AddMeldung(meldung);
                }
            }

            return anzContr;
        }
    }
}
