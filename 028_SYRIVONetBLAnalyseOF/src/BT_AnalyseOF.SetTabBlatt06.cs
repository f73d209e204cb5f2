namespace SYRIVO.Net.BL.AnalyseOF
{
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.Benutzerverwaltung.API;
    using SYRIVO.Net.BL.Versorgungsanalyse;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;

    /// <summary>
    /// Meldung: Die Meldungen kommen beim Versicherungscheck. In der Versorgung activeMeldungsBasis = custMeldungsBasis. In Versorgung verwendet activeMeld.
    /// </summary>
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Blatt 6 Wird an die OF übergeben. Die Teile der OF die auf diesem Blatt sind werden auseinandergepflueckt.
        /// </summary>
        /// <param name="expander">
        /// The expander.
        /// </param>
        internal void SetTabBlatt06(BT_ErfassungsfeldInfo expander)
        {
            // Only the child groups with the keys listed below are read back. Any other key on
            // this sheet is ignored without notice.
            foreach (var efi in expander.KindInfos)
            {
                switch (efi.Schluessel)
                {
                    // Motor and legal-protection groups share one reader. The flag selects which
                    // contract list the index points into.
                    case "GrpKfz":
                        this.SetWertBlatt06KompositVertraege(efi, true);
                        break;
                    case "GrpUnfall":
                        this.SetWertBlatt06UnfallAbsicherung(efi);
                        break;
                    case "GrpRechtschutz":
                        this.SetWertBlatt06KompositVertraege(efi, false);
                        break;
                    // The button row only switches off the quick check for the complete analysis.
                    // It carries no contract data.
                    case "GruppeButtonZeile":
                        this.SetWertWeitereEingaben(efi, BT_ST_TeilanalyseArt.KomplettAnalyse);
                        break;
                }
            }
        }

        /// <summary>
        /// Durchsucht den efiExspander nach einem Structure mit dem Schluessel "ButtonWeitereEingaben" um den Wert des struc
        /// </summary>
        /// <param name="efiExpander">
        /// The efi expander.
        /// </param>
        /// <param name="tailanalyseArt">
        /// The teil analyse art.
        /// </param>
        private void SetWertWeitereEingaben(BT_ErfassungsfeldInfo efiExpander, BT_ST_TeilanalyseArt tailanalyseArt)
        {
            // Durchsucht den efiExspander nach einem Structure mit dem Schluessel "ButtonWeitereEingaben" um den Wert des structs ABSCHLIESSEN_SchnellCheckComplett für die Teilanalyse
            // fest zu legen. Dadurch ist  der zu schnell Check durchgef´uehrt.
            foreach (var efi in efiExpander.KindInfos)
            {
                // The mere presence of the button field is enough, and its value is not read.
                // Several matches just repeat the same call.
                if (efi.Schluessel == "ButtonWeitereEingaben")
                {
                    // Setting the quick check to false means the next build shows the full field
                    // set for this analysis part.
                    this.AnalyseDaten.SetSchnellCheck(tailanalyseArt, false);
                }
            }
        }

        /// <summary>
        /// Wert der Eingabe Expander für Kfz Blatt.
        /// </summary>
        /// <param name="efiKompositVertraege">
        /// The efi kompositVertraege.
        /// </param>
        /// <param name="istKfz">
        /// Diese Vertäge haben Aehnliche Structure im OF. Um diese nicht doppelt zu programmieren dient dieser Parameter für die Unterscheidung.
        /// </param>
        private void SetWertBlatt06KompositVertraege(BT_ErfassungsfeldInfo efiKompositVertraege, bool istKfz)
        {
            // Ist ein Indikator dafür dass nach dem Abspeichern verträge gelöscht werden muessen die zwar wieder angelegt worden sind aber nur blank waren.
            List<BT_VertragVerwaltung> vertragLoeschen = new List<BT_VertragVerwaltung>();

            // Each child is expected to have a key of the form "GrpKundeVersorgungRisiko" followed
            // by the contract's position, for example "GrpKundeVersorgungRisiko2" for the third
            // contract.
            foreach (var efiEntsprechendeAbschlussArt in efiKompositVertraege.KindInfos)
            {
                // Substring throws if the key is shorter than the prefix. The prefix itself is not
                // compared, only cut off.
                var entsprechendeAbschlussArt = efiEntsprechendeAbschlussArt.Schluessel.Substring("GrpKundeVersorgungRisiko".Length);
                int indexAbschlussKategorie;
                // Keys without a numeric suffix, such as button rows, are skipped.
                if (int.TryParse(entsprechendeAbschlussArt, out indexAbschlussKategorie) == false)
                {
                    continue;
                }

                if (istKfz)
                {
                    // ElementAtOrDefault gives null for a position past the end of the list. That
                    // happens for the empty placeholder group, which has no contract behind it.
                    var kfz = this.AnalysePartnerDatenKunde.GetKfzVertraege().ElementAtOrDefault(indexAbschlussKategorie);
                    // A contract is only removed if the group was flagged for deletion and a
                    // contract exists at that position.
                    var vertragSind = efiEntsprechendeAbschlussArt.IstDatenLoeschen() && kfz != null;
                    if (vertragSind)
                    {
                        // Every group flagged for deletion is remembered.
                        vertragLoeschen.Add(new BT_VertragVerwaltung(this.KundeAlsPerson, kfz, false));
                    }

                    // The fields are still written even when the contract is flagged for deletion
                    // or is null. SetWertKfzVertrag deals with a null contract.
                    foreach (var efiVertragsAttribut in efiEntsprechendeAbschlussArt.KindInfos)
                    {
                        this.SetWertKfzVertrag(efiVertragsAttribut, kfz);
                    }
                }
                else
                {
                    // Uses the same position rule as the motor branch, but against the
                    // legal-protection list.
                    var rechtschutz = this.AnalysePartnerDatenKunde.GetRechtsschutzVertraege().ElementAtOrDefault(indexAbschlussKategorie);
                    var vertragSind = efiEntsprechendeAbschlussArt.IstDatenLoeschen() && rechtschutz != null;
                    if (vertragSind)
                    {
                        vertragLoeschen.Add(new BT_VertragVerwaltung(this.KundeAlsPerson, rechtschutz, false));
                    }

                    foreach (var efiVertragsAttribut in efiEntsprechendeAbschlussArt.KindInfos)
                    {
                        this.SetWertRechtschutzVertraege(efiVertragsAttribut, rechtschutz);
                    }
                }
            }

            // The deletion runs after the loop. Removing the contract inside the loop would shift
            // the positions that the later groups rely on.
            foreach (BT_VertragVerwaltung vertragVerwaltung in vertragLoeschen)
            {
                // Removal goes through BT_VertragVerwaltung against the stored data, not directly
                // on the list.
                vertragVerwaltung.LoescheVertag(this.Daten);
            }
        }

        /// <summary>
        /// Diese Methode braucht ein etwas anderes als die anderen. Es wird zusätzlich das Attribut VersichertePerson ausgewertet.
        /// </summary>
        /// <param name="efiUnfallVertraege">
        /// The efi unfall vertraege.
        /// </param>
        private void SetWertBlatt06UnfallAbsicherung(BT_ErfassungsfeldInfo efiUnfallVertraege)
        {
            // Ist ein Indikator dafür dass nach dem Abspeichern verträge gelöscht verden muessen die zwar wieder angelegt worden sind aber nur blank waren.
            List<BT_VertragVerwaltung> vertragLoeschen = new List<BT_VertragVerwaltung>();

            BT_UnfallVertrag aktiverVertrag = null;
            BT_Person versicherteperson = null;

            foreach (var efiVersichertePerson in efiUnfallVertraege.KindInfos)
            {
                // Accident groups are keyed by person, as "GrpUnfallAbsicherung" plus a number.
                var indexVersichertePerson = 0;
                // The number is matched against NummerImVersicherungscheck, not used as a list
                // position.
                if (int.TryParse(efiVersichertePerson.Schluessel.Substring("GrpUnfallAbsicherung".Length, efiVersichertePerson.Schluessel.Length - "GrpUnfallAbsicherung".Length), out indexVersichertePerson) == false)
                {
                    continue;
                }

                // If no contract carries that number, aktiverVertrag is null and the person is
                // looked up for null.
                aktiverVertrag = this.GetUnfallvertraege().Where(x => x.NummerImVersicherungscheck == indexVersichertePerson).FirstOrDefault();
                versicherteperson = this.GetVersichertePersonVersicherungscheck(aktiverVertrag);

                // Deletion needs both the delete flag and a contract found by its number.
                var vertragSind = efiVersichertePerson.IstDatenLoeschen() && aktiverVertrag != null;
                if (vertragSind)
                {
                    // The deletion is tied to the insured person of that contract, not to the
                    // customer.
                    vertragLoeschen.Add(new BT_VertragVerwaltung(versicherteperson, aktiverVertrag, false));
                }

                foreach (var efiVertragsAttribut in efiVersichertePerson.KindInfos)
                {
                    var schluessel = efiVertragsAttribut.Schluessel;

                    switch (schluessel)
                    {
                        case "VersichertePerson":
                            // Selecting another person can move the existing contract to that
                            // person.
                            this.VerschiebenBestehenderUnfallVertrag(efiVertragsAttribut.WertText(), versicherteperson, aktiverVertrag);
                            break;
                        case "VertragVorhanden":
                        case "WeitereEingabe":

                            // Neue Kategorie erzeugen
                            if (efiVertragsAttribut.WertBool() == true)
                            {
                                // A new empty contract is created when the yes/more answer is
                                // ticked.
                                var vertrag = new BT_UnfallVertrag();
                                // The new number continues the existing accident numbering, so the
                                // keys built from it stay unique.
                                vertrag.NummerImVersicherungscheck = BT_VertragVerwaltung.BestimmeNaechsteNummerImVersicherungscheck(this.GetUnfallvertraege());
                                // It is added to the customer's contract list even if it belongs
                                // to another insured person.
                                this.AnalysePartnerDatenKunde.BestehenderVertrag.Add(vertrag);

                                // The grandparent field is the expander. Its key is recorded so
                                // that it opens again after the rebuild.
                                var institutGgfsElternInfo = efiVertragsAttribut.ElternInfo != null ? efiVertragsAttribut.ElternInfo.ElternInfo : null;
                                if (institutGgfsElternInfo != null)
                                {
                                    this.AddAufzuklappenderExpander(institutGgfsElternInfo.Schluessel);
                                }
                            }

                            break;
                        default:
                            // Each field gets its own parameter with the contract and person
                            // resolved for this group.
                            var parameterGeneral = new BT_Analyseparameter();
                            parameterGeneral.Vertrag = aktiverVertrag;
                            parameterGeneral.Person = versicherteperson;

                            this.SetWertBestehenderVertragObj(efiVertragsAttribut, parameterGeneral);
                            break;
                    }
                }
            }

            foreach (BT_VertragVerwaltung vertragVerwaltung in vertragLoeschen)
            {
                vertragVerwaltung.LoescheVertag(this.Daten);
            }
        }

        /// <summary>
        /// Setzen der Vertragsklasse
        /// </summary>
        /// <param name="efiVertragsAttribut">
        /// The efi vertrags attribut.
        /// </param>
        /// <param name="kfz">
        /// The kfz.
        /// </param>
        private void SetWertKfzVertrag(BT_ErfassungsfeldInfo efiVertragsAttribut, BT_KfzVertrag kfz)
        {
            // The parameter is built before the skip check, but it is only used in the default
            // branch.
            var parameterGeneral = new BT_Analyseparameter();
            parameterGeneral.Person = this.KundeAlsPerson;
            parameterGeneral.Vertrag = kfz;

            // Fields marked so that their setter is not called are skipped entirely.
            if (efiVertragsAttribut.IstSetterNichtAufrufen())
            {
                return;
            }

            var schluessel = efiVertragsAttribut.Schluessel;
            switch (schluessel)
            {
                case "VtrgSparte":
                    // A missing text leaves the risk kind unchanged instead of clearing it.
                    if (efiVertragsAttribut.WertText() != null)
                    {
                        BT_RisikoSparteInfo.FuelleBipro(efiVertragsAttribut.WertText(), parameterGeneral);
                    }

                    break;
                case "VtrgSelbstbeteiligungKfzTk":
                    // The placeholder group has no contract, so its deductible input is dropped.
                    if (kfz != null)
                    {
                        kfz.SelbstbeteiligungTK = efiVertragsAttribut.WertDezimal();
                    }

                    break;
                case "VtrgSelbstbeteiligungKfzVk":
                    if (kfz != null)
                    {
                        kfz.SelbstbeteiligungVK = efiVertragsAttribut.WertDezimal();
                    }

                    break;
                case "VertragVorhanden":
                case "WeitereEingabe":

                    // neue Kategorie erzeugen
                    var testbar = efiVertragsAttribut.WertBool();
                    if (testbar == true)
                    {
                        // A new motor contract always starts as comprehensive cover
                        // (KraftfahrKasko).
                        var vertrag = new BT_KfzVertrag { ArtID = BT_ST_RisikoSparte.KraftfahrKasko };
                        this.AnalysePartnerDatenKunde.BestehenderVertrag.Add(vertrag);

                        // The grandparent is the expander group, and it is kept open for the
                        // rebuilt screen.
                        var institutGgfsElternInfo = efiVertragsAttribut.ElternInfo != null ? efiVertragsAttribut.ElternInfo.ElternInfo : null;
                        if (institutGgfsElternInfo != null)
                        {
                            this.AddAufzuklappenderExpander(institutGgfsElternInfo.Schluessel);
                        }
                    }

                    break;
                default:
                    this.SetWertBestehenderVertragObj(efiVertragsAttribut, parameterGeneral);
                    break;
            }
        }

        /// <summary>
        /// Setzen der Vertragsklasse
        /// </summary>
        /// <param name="efiVertragsAttribut">
        /// The efi vertrags attribut.
        /// </param>
        /// <param name="rechtschutz">
        /// The rechtschutz.
        /// </param>
        private void SetWertRechtschutzVertraege(BT_ErfassungsfeldInfo efiVertragsAttribut, BT_RechtschutzVertrag rechtschutz)
        {
            var schluessel = efiVertragsAttribut.Schluessel;
            switch (schluessel)
            {
                case "VertragVorhanden":
                case "WeitereEingabe":
                    // Unticked or null answers create nothing.
                    if (efiVertragsAttribut.WertBool() == true)
                    {
                        // Neue Kategorie erzeugen
                        var vertrag = new BT_RechtschutzVertrag { ArtID = BT_ST_RisikoSparte.Verkehrsrechtschutz };
                        // A new legal-protection contract always starts as traffic legal
                        // protection (Verkehrsrechtschutz).
                        this.AnalysePartnerDatenKunde.BestehenderVertrag.Add(vertrag);

                        var institutGgfsElternInfo = efiVertragsAttribut.ElternInfo != null ? efiVertragsAttribut.ElternInfo.ElternInfo : null;
                        if (institutGgfsElternInfo != null)
                        {
                            this.AddAufzuklappenderExpander(institutGgfsElternInfo.Schluessel);
                        }
                    }

                    break;
                default:
                    // The customer is always the person here, unlike in accident cover.
                    var parameterGeneral = new BT_Analyseparameter();
                    parameterGeneral.Person = this.KundeAlsPerson;
                    parameterGeneral.Vertrag = rechtschutz;
                    this.SetWertBestehenderVertragObj(efiVertragsAttribut, parameterGeneral);
                    break;
            }
        }
    }
}
