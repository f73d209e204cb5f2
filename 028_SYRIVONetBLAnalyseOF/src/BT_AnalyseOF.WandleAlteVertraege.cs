/*
 * Rewrites the stored analysis data of the customer, the spouse or partner and the children into
 * the shape the analysis works with. Imported composite contracts are cloned into more specific
 * contract types and put back at the same position in BestehenderVertrag. Other methods split
 * daily sickness allowance tariffs out of private health contracts, merge liability expenses and
 * clear data when a customer is set. Further steps number contracts, remove name suffixes and
 * print requests, switch on sub-analyses by revision, set default tax dates and remove redundant
 * old-age benefits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Sach;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.AnalyseOF
{
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Locale Methoden

        /// <summary>
        /// Der Import liefert sämtliche Rechtsschutzverträge als Kompositverträge. Diese werden hier in Rechtsschutzverträge
        /// umgewandelt und die versicherten Bereiche entsprechend der Sparte gesetzt.
        /// </summary>
        private void WandleAlteRechtsschutzVertraege()
        {
            var kunde = this.Kunde;
            var analysepartnerdaten = this.AnalysePartnerDatenKunde;
            if (analysepartnerdaten == null)
                return;

            // The list holds the three risk lines whose composite contracts are converted, and
            // each of them also has its own case in the switch below.
            var risikosparten = new List<BT_ST_RisikoSparte?>()
                                    {
                                        BT_ST_RisikoSparte.WohngebaeudeMieterUndEigentuemerprivat,
                                        BT_ST_RisikoSparte.RechtsschutzPrivatBerufVerkehr,
                                        BT_ST_RisikoSparte.RechtsschutzVerkehr
                                    };

            var kompositVertraege = analysepartnerdaten.GetKompositVertraege<BT_KompositVertrag>(risikosparten);
            foreach (var kompositVertrag in kompositVertraege)
            {
                // The position is taken before cloning so that the converted contract can replace
                // the original in place and the list keeps its order.
                var index = analysepartnerdaten.BestehenderVertrag.IndexOf(kompositVertrag);
                var neuerVertrag = kompositVertrag.CloneBasisObjektInZielTyp(typeof(BT_RechtschutzVertrag)) as BT_RechtschutzVertrag;

                // The switch reads the ArtID carried over from the composite contract, so it has
                // to run before that ArtID is overwritten below. For example, a
                // RechtsschutzVerkehr contract only gets Verkehr set and then becomes
                // RechtsschutzIndividuell.
                switch (neuerVertrag.ArtID)
                {
                    // The residential building line is mapped to the property and rental area of
                    // the legal protection contract.
                    case BT_ST_RisikoSparte.WohngebaeudeMieterUndEigentuemerprivat:
                        neuerVertrag.GrundstueckMiete = true;
                        break;
                    case BT_ST_RisikoSparte.RechtsschutzPrivatBerufVerkehr:
                        neuerVertrag.Privat = true;
                        neuerVertrag.Beruf = true;
                        neuerVertrag.Verkehr = true;
                        break;
                    case BT_ST_RisikoSparte.RechtsschutzVerkehr:
                        neuerVertrag.Verkehr = true;
                        break;
                }

                // Definitiv wird bei allen Typen der Vertrag als Rechtsschutz im Analysespeicher abgelegt.
                neuerVertrag.ArtID = BT_ST_RisikoSparte.RechtsschutzIndividuell;

                // Assigning by index replaces the composite contract, so it does not end up in the
                // list twice.
                analysepartnerdaten.BestehenderVertrag[index] = neuerVertrag;
            }
        }

        /// <summary>
        /// Hausrat importiert sämtliche Hausratimportverträge als Komposit-Verträge. Im Analysespeicher werden allerdings Hausratverträge abgelegt. Deshalb
        /// werden diese hier entsprechend umgewandelt.
        /// </summary>
        private void WandleAlteHausratVertraege()
        {
            var kunde = this.Kunde;
            var analysepartnerdaten = this.AnalysePartnerDatenKunde;
            if (analysepartnerdaten == null)
                return;

            // Only contracts of the Hausrat line are queried here.
            var kompositVertraege = analysepartnerdaten.GetKompositVertraege(BT_ST_RisikoSparte.Hausrat);
            foreach (var kompositVertrag in kompositVertraege)
            {
                // Contracts that are already BT_HausratVertrag are skipped, so running this again
                // does not clone them a second time.
                if (!(kompositVertrag is BT_HausratVertrag))
                {
                    var index = analysepartnerdaten.BestehenderVertrag.IndexOf(kompositVertrag);
                    var neuerHausratVertrag = kompositVertrag.CloneBasisObjektInZielTyp(typeof(BT_HausratVertrag)) as BT_HausratVertrag;

                    analysepartnerdaten.BestehenderVertrag[index] = neuerHausratVertrag;
                }
            }
        }

        /// <summary>
        /// Converts private liability composite contracts to whatever contract type
        /// BT_RisikoSparteInfo.HaftpflichtPrivat creates.
        /// </summary>
        private void WandleAltePrivathaftpflichVertraege()
        {
            if (this.Kunde != null)
            {
                var analysepartnerdaten = this.AnalysePartnerDatenKunde;
                if (analysepartnerdaten == null)
                    return;

                var kompositVertraege = analysepartnerdaten.GetKompositVertraege(BT_ST_RisikoSparte.PrivatHaftpflicht);
                foreach (var kompositVertrag in kompositVertraege)
                {
                    // A new template contract is built only to find out the target runtime type
                    // and is thrown away if the types already match.
                    var neuerVertrag = BT_RisikoSparteInfo.HaftpflichtPrivat.GetKompositVertrag();
                    if (neuerVertrag.GetType() != kompositVertrag.GetType())
                    {
                        // The clone replaces the template, and the ArtID is then set from the risk
                        // line info instead of keeping the imported one.
                        neuerVertrag = (BT_KompositVertrag)kompositVertrag.CloneBasisObjektInZielTyp(neuerVertrag.GetType());
                        neuerVertrag.ArtID = BT_RisikoSparteInfo.HaftpflichtPrivat.RisikoSparte;
                        var index = analysepartnerdaten.BestehenderVertrag.IndexOf(kompositVertrag);
                        // Removing and inserting at the same index keeps the contract in its
                        // original position in the list.
                        analysepartnerdaten.BestehenderVertrag.RemoveAt(index);
                        analysepartnerdaten.BestehenderVertrag.Insert(index, neuerVertrag);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other conversions, the contract object stays the same and only its ArtID is
        /// switched, so its runtime type does not change.
        /// </summary>
        private void WandleSportbootkaskoInWassersportkasko()
        {
        var analysepartnerdaten = this.AnalysePartnerDatenKunde;
            if (analysepartnerdaten == null)
                return;

            var vertraege = analysepartnerdaten.GetKompositVertraege(BT_ST_RisikoSparte.Sportbootkasko);
            foreach (var vertrag in vertraege)
            {
                vertrag.ArtID = BT_ST_RisikoSparte.WassersportKasko;
            }
        }

        /// <summary>
        /// Runs the split for the customer, the spouse or partner and each child of the customer,
        /// skipping anyone without analysis data.
        /// </summary>
        private void AufteilenVonPkvVertrag()
        {
            var analysepartnerdaten = this.AnalysePartnerDatenKunde;
            if (analysepartnerdaten != null)
                AufteilenVonPkvVertrag(analysepartnerdaten);
            analysepartnerdaten = this.AnalysePartnerDatenLebensEhepartner;
            if (analysepartnerdaten != null)
                AufteilenVonPkvVertrag(analysepartnerdaten);
            if (Kunde != null)
            {
                foreach (var kind in this.Daten.GetKinderZuPerson(Kunde.PartnerID))
                {
                    analysepartnerdaten = kind.GetAnalysePartnerDaten();
                    if (analysepartnerdaten != null)
                        AufteilenVonPkvVertrag(analysepartnerdaten);
                }
            }
        }
        /// <summary>
        /// Moves daily sickness allowance tariffs out of a private health contract into a separate
        /// contract of type Krankentagegeld. For example, a contract with tariff A
        /// (Krankentagegeld, Tagessatz 50) and tariff B of another kind keeps only B, and a new
        /// contract holding A is added.
        /// </summary>
        private void AufteilenVonPkvVertrag(BT_AnalysePartnerDaten analysePartnerDaten)
        {
            // Contracts that are already Krankentagegeld are left out, and ToList takes a
            // snapshot. The new contracts added below are therefore not visited by this loop, and
            // adding to BestehenderVertrag does not change the sequence being iterated.
            var pkvverträge =
                analysePartnerDaten.BestehenderVertrag.OfType<BT_PkvVertrag>()
                                   .Where(x => x.ArtID != BT_ST_KVVersicherungart.Krankentagegeld)
                                   .ToList();
            foreach (var pkvVertrag in pkvverträge)
            {
                // A Krankentagegeld tariff whose Monatsrente and Tagessatz are both zero or less
                // is not selected and stays in the original contract.
                var tempKtList = pkvVertrag.Tarifart.Where(x => x.ArtID == BT_ST_KVZusatzProduktattribut.Krankentagegeld && (x.Monatsrente > 0 || x.Tagessatz > 0));
                if (tempKtList.Any())
                {
                    // The new contract takes over the header data of the original contract so that
                    // both can be matched to the same policy.
                    var ktvertrag = new BT_PkvVertrag
                        {
                            ArtID = BT_ST_KVVersicherungart.Krankentagegeld,
                            StaatlicheFoerderung = pkvVertrag.StaatlicheFoerderung,
                            BeiEvradorGaranta = pkvVertrag.BeiEvradorGaranta,
                            Notiz = pkvVertrag.Notiz,
                            Beginn_DateTime = pkvVertrag.Beginn_DateTime,
                            Bezeichnung = pkvVertrag.Bezeichnung,
                        };

                    // The insurer and contract number are cloned, not assigned, so the two
                    // contracts do not share these objects.
                    if (pkvVertrag.Versicherungsunternehmen != null)
                        ktvertrag.Versicherungsunternehmen = pkvVertrag.Versicherungsunternehmen.Clone() as BT_Versicherungsunternehmen;
                    if (pkvVertrag.Vertragsnummer != null)
                        ktvertrag.Vertragsnummer = pkvVertrag.Vertragsnummer.Clone() as BT_Vertragsnummer;
                    ktvertrag.Tarifart.AddRange(tempKtList);
                    analysePartnerDaten.BestehenderVertrag.Add(ktvertrag);
                    // tempKtList is a lazy query over pkvVertrag.Tarifart, so ToList fixes the
                    // selected tariffs before they are removed from the collection the query
                    // reads.
                    foreach (var kt in tempKtList.ToList())
                    {
                        pkvVertrag.Tarifart.Remove(kt);
                    }
                }
            }
        }


        /// <summary>
        /// Only the customer and the spouse or partner are handled here, not the children.
        /// </summary>
        private void VerschiebeVerbindlichkeiten()
        {
            var analysepartnerdaten = this.AnalysePartnerDatenKunde;
            if (analysepartnerdaten != null)
                VerschiebeVerbindlichkeiten(analysepartnerdaten);
            analysepartnerdaten = this.AnalysePartnerDatenLebensEhepartner;
            if (analysepartnerdaten != null)
                VerschiebeVerbindlichkeiten(analysepartnerdaten);
        }
        /// <summary>
        /// Keeps only the first Verbindlichkeit expense and turns it into a one-time credit and
        /// loan expense. If there are two such entries, both are removed and only the first is
        /// added back, at the end of the list.
        /// </summary>
        private void VerschiebeVerbindlichkeiten(BT_AnalysePartnerDaten analysePartnerDaten)
        {
            var verbindlichkeiten = analysePartnerDaten.Ausgabe.FirstOrDefault(x => x.ArtID == BT_ST_Ausgabe.Verbindlichkeit);
            if (verbindlichkeiten != null)
            {
                analysePartnerDaten.Ausgabe.RemoveAll(x => x.ArtID == BT_ST_Ausgabe.Verbindlichkeit);
                verbindlichkeiten.ArtID = BT_ST_Ausgabe.KreditDarlehenUndKontokorrent;
                verbindlichkeiten.Zahlweise = BT_ST_Zahlungsweise.Einmalig_6;
                analysePartnerDaten.Ausgabe.Add(verbindlichkeiten);
            }
        }
        #endregion

        /// <summary>
        /// After the base class has set the customer, the desired coverage of the customer and the
        /// spouse or partner is emptied, as are the existing contracts of every child that has
        /// analysis data.
        /// </summary>
        public override void SetzeKundeAusGeschaeftsvorgang(BT_Geschaeftsvorgang geschaeftsvorgang)
        {
            base.SetzeKundeAusGeschaeftsvorgang(geschaeftsvorgang);

            if (this.AnalysePartnerDatenKunde != null)
                AnalysePartnerDatenKunde.GewuenschteVersorgung.Clear();

            if (this.AnalysePartnerDatenLebensEhepartner != null)
                this.AnalysePartnerDatenLebensEhepartner.GewuenschteVersorgung.Clear();

            var kinder = this.Daten.GetKinder(Kunde.PartnerID);
            if (kinder.Any())
            {
                foreach (var kind in kinder)
                {
                    if (kind.GetAnalysePartnerDaten() != null)
                        kind.GetAnalysePartnerDaten().BestehenderVertrag.Clear();
                }
            }
        }


        /// <summary>
        /// The composite contracts of the Hausrat, Haftpflicht and Kraftfahrt groups are each
        /// sorted and numbered as a separate group, and then the contracts from GetVertraege are
        /// numbered as well. Each list is sorted with CompareNummerImVersicherungscheck before it
        /// is passed on, so the numbering call receives it in that order.
        /// </summary>
        private void SetzeNummerImVersicherungsCheck()
        {
            if (KundeAlsPerson != null)
            {
                var analysePartnerDaten = AnalysePartnerDatenKunde;
                var kompositVertraege = GetKompositVertraege(analysePartnerDaten, BT_GruppeRisikoSparte.Hausrat);
                kompositVertraege.Sort(BT_VersorgungBasis.CompareNummerImVersicherungscheck);
                BT_VertragVerwaltung.SetzeNummerImVersicherungscheck(kompositVertraege);

                kompositVertraege = GetKompositVertraege(analysePartnerDaten, BT_GruppeRisikoSparte.Haftpflicht);
                kompositVertraege.Sort(BT_VersorgungBasis.CompareNummerImVersicherungscheck);
                BT_VertragVerwaltung.SetzeNummerImVersicherungscheck(kompositVertraege);

                kompositVertraege = GetKompositVertraege(analysePartnerDaten, BT_GruppeRisikoSparte.Kraftfahrt);
                kompositVertraege.Sort(BT_VersorgungBasis.CompareNummerImVersicherungscheck);
                BT_VertragVerwaltung.SetzeNummerImVersicherungscheck(kompositVertraege);

                var vertraege = this.GetVertraege();
                vertraege.Sort(BT_VersorgungBasis.CompareNummerImVersicherungscheck);
                BT_VertragVerwaltung.SetzeNummerImVersicherungscheck(vertraege);
            }
        }

        /// <summary>
        /// Clears Namenszusatz1 for the customer, the first AnzahlKinder children of the customer
        /// and the spouse or partner.
        /// </summary>
        private void LoescheNamenszusatz()
        {
            var kunde = this.KundeAlsPerson;
            if (kunde != null)
            {
                kunde.Namenszusatz1 = string.Empty;

                // Children are reached by position, so the loop relies on GetKinder returning at
                // least AnzahlKinder entries.
                for (var index = 0; index < AnzahlKinder; index++)
                {
                    var kind = this.Daten.GetKinder(kunde.PartnerID).ElementAt(index) as BT_Person;
                    kind.Namenszusatz1 = string.Empty;
                }
            }
            var ehegatte = this.EhegatteBzwLebenspartner;
            if (ehegatte != null)
            {
                ehegatte.Namenszusatz1 = string.Empty;
            }
        }

        /// <summary>
        /// Contains matches substrings, so any request whose DokumentID includes the name of either
        /// page ID is removed, not only exact matches.
        /// </summary>
        private void LoescheDruckanforderung()
        {
            if (this.Daten.Dokumentanforderung != null)
            {
                Daten.Dokumentanforderung.RemoveAll(x => x.DokumentID.Contains(BT_Enumerationen.SeitenID.Haftpflicht_Bereich2Seite1.ToString()));
                Daten.Dokumentanforderung.RemoveAll(x => x.DokumentID.Contains(BT_Enumerationen.SeitenID.Kranken_Bereich7Seite2.ToString()));
            }
        }

        /// <summary>
        /// Acts only when Analyse exists and its Revision parses as an integer. For example, "560"
        /// enables the four sub-analyses for capture and turns off their quick check, while "600"
        /// or a non-numeric value changes nothing.
        /// </summary>
        private void SetzeTeilanalysen()
        {
            var revision = 0;
            var build = Analyse != null && int.TryParse(Analyse.Revision, out revision);
            if (build && Analyse != null)
            {
                if (revision <= 581)
                {
                    this.AnalyseDaten.SetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Beratung, true);
                    this.AnalyseDaten.SetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Sonstiges, true);
                    this.AnalyseDaten.SetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Zukunftssicherheit, true);
                    this.AnalyseDaten.SetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Absicherung, true);

                    this.AnalyseDaten.SetSchnellCheck(BT_ST_TeilanalyseArt.Beratung, false);
                    this.AnalyseDaten.SetSchnellCheck(BT_ST_TeilanalyseArt.Sonstiges, false);
                    this.AnalyseDaten.SetSchnellCheck(BT_ST_TeilanalyseArt.Zukunftssicherheit, false);
                    this.AnalyseDaten.SetSchnellCheck(BT_ST_TeilanalyseArt.Absicherung, false);
                }
            }
        }

        /// <summary>
        /// Sets the default tax date on the customer and, if there is one, on the spouse or
        /// partner.
        /// </summary>
        private void SetzeDefaultSteuerTermin()
        {
            KundeAlsPerson.SetDefaultSteuerTermin();
            var ehepartner = this.EhegatteBzwLebenspartner;
            if (ehepartner != null)
            {
                ehepartner.SetDefaultSteuerTermin();
            }
        }

        /// <summary>
        /// Enthält ein Vertrag für die maximale Rente im Alter sowohl eine Leistung mit Einmalauszahlung als auch
        /// eine endfällige Leistung, wird die endfällige Leistung entfernt.
        /// </summary>
        private void KorrigiereAltersleistung()
        {
            // Only the endfällig entries are removed, and only when a one-time entry for the same
            // benefit type also exists. A contract that has just the endfällig entry keeps it.
            foreach (var vertrag in GetVertraege())
            {
                var maxRenteAlterKapital =
                    vertrag.Leistung.Any(
                        x =>
                        x.ArtID == BT_ST_Versorgungsart.MaximaleRenteimAlter &&
                        x.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6);
                var maxRenteEnddatum =
                    vertrag.Leistung.Any(
                        x =>
                        x.ArtID == BT_ST_Versorgungsart.MaximaleRenteimAlter &&
                        x.Auszahlungsweise == BT_ST_Zahlungsweise.Endfaellig);
                if (maxRenteAlterKapital && maxRenteEnddatum)
                {
                    vertrag.Leistung.RemoveAll(
                        x =>
                        x.ArtID == BT_ST_Versorgungsart.MaximaleRenteimAlter &&
                        x.Auszahlungsweise == BT_ST_Zahlungsweise.Endfaellig);
                }
            }
        }
    }
}
