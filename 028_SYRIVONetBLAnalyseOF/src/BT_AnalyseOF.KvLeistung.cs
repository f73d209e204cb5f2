/*
 * Builds the trees of input fields for the analysis screens for private supplementary health
 * insurance contracts and capital contracts, and reads the desired old-age pension for display.
 * Each group gets a BT_Analyseparameter holding the insured person and the contract. Every field
 * is attached with AddTo together with that parameter object and a value getter delegate such as
 * GetWertZukunft or GetWertBestehenderVertragObj. The health cover fields are assembled by
 * AddEfiKvLeistung, which calls the stationary, hospital daily allowance, care and sickness daily
 * allowance helpers. Capital contracts are sorted and turned into one group each, and only the
 * last one gets the prompt for another contract. When checking is requested, validation errors are
 * attached as messages to individual child fields.
 */
namespace SYRIVO.Net.BL.AnalyseOF
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.SteuerRechner;
    using SYRIVO.Net.BL.VersorgungBasis;
    using SYRIVO.Net.BL.Versorgungsanalyse;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Kranken;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;

    /// <summary>
    /// Entscheider der Analyse.
    /// </summary>
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region private und internal Methoden

        /// <summary>
        /// Gibt die Erfassungsfelder für die private Zusatzversicherung wieder.
        /// </summary>
        /// <param name="vertrag">Der vorhandene Vertrag.</param>
        /// <param name="istLetzterVertrag">Die Information ob es der letzte Vertrag ist.</param>
        /// <param name="pruefen">Gibt an ob die Eingaben geprüft werden sollen.</param>
        /// <param name="istSchnellCheck">Gibt an ob wir uns im Schnellcheck befinden.</param>
        /// <returns>Die Erfassungsfelder für die private Zusatzversicherung wieder.</returns>
        private BT_ErfassungsfeldInfo GetGruppePrivateZusatzversicherung(BT_PkvVertrag vertrag, bool istLetzterVertrag, bool pruefen, bool istSchnellCheck)
        {
            // The person and contract are bundled once here, and the same parameter object is
            // passed to every AddTo call below so that the value getters can read from it.
            BT_Person kunde = this.GetVersichertePersonVersicherungscheck(vertrag);
            BT_Analyseparameter parameterliste = new BT_Analyseparameter()
            {
                Person = kunde,
                Vertrag = vertrag
            };
            // Keys come from NummerImVersicherungscheck, so each contract gets its own group, e.g.
            // number 3 gives "GrpPkvAlleLeistungen3". A null contract, or one without a number,
            // gets the suffix 0.
            BT_ErfassungsfeldInfo gruppeVertrag = new BT_ErfassungsfeldInfo();
            if (vertrag != null && vertrag.NummerImVersicherungscheck.HasValue)
            {
                gruppeVertrag.Schluessel = "GrpPkvAlleLeistungen" + vertrag.NummerImVersicherungscheck;
                gruppeVertrag.AnzeigeText = "Private Zusatzversicherung " + this.GetAnzeigenameDerPerson(kunde, string.Empty);
            }
            else
            {
                gruppeVertrag.Schluessel = "GrpPkvAlleLeistungen" + 0;
                gruppeVertrag.AnzeigeText = "Private Zusatzversicherung ";
            }

            // With no contract, only the "contract present" question is offered. The full field
            // set below is only built for an existing contract.
            if (vertrag == null)
            {
                BT_AnalyseEfiFactory.VertragVorhanden.AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
            }
            else
            {
                // Only groups for an existing contract carry the Hauptsicht marker.
                gruppeVertrag.AddKennzeichen(BT_Kennzeichen.Hauptsicht);
                this.CreateEfiVersichertePerson(this.KundeAlsPerson, false, true).AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                // Passing false means that neither the care fields nor the sickness daily
                // allowance fields are added in this group.
                this.AddEfiKvLeistung(gruppeVertrag, parameterliste, false);
                this.AddEfiAbfrageEvradorUndGesellschaft(gruppeVertrag, parameterliste);
                BT_AnalyseEfiFactory.Vsnr.AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                // Schnellcheck reduces the contract data to the end date only. The full mode adds
                // begin, end, SbWert, premium, payment mode, Bkv and note. VertragEnde is
                // therefore present in both modes, which the "VtrgEnde" lookup further down
                // depends on.
                if (istSchnellCheck)
                {
                    BT_AnalyseEfiFactory.VertragEnde.AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                }
                else
                {
                    BT_AnalyseEfiFactory.VertragBeginn().AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                    BT_AnalyseEfiFactory.VertragEnde.AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                    BT_AnalyseEfiFactory.SbWert.AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                    BT_AnalyseEfiFactory.Beitrag.AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                    BT_AnalyseEfiFactory.Zahlweise.AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                    BT_AnalyseEfiFactory.Bkv.AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                    BT_AnalyseEfiFactory.Notiz.AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                }

                BT_AnalyseEfiFactory.Wiedervorlage(vertrag).AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                // Only the last contract in the list gets the "Weiteren Vertrag?" prompt, so the
                // prompt appears once at the end.
                if (istLetzterVertrag)
                {
                    BT_AnalyseEfiFactory.WeitereEingabe("Weiteren Vertrag?").AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                }
            }

            // Validation runs only when checking is requested and a contract exists. The
            // placeholder group for a missing contract is never checked.
            if (vertrag != null && pruefen)
            {
                if (this.IstAblaufdatumVorBeginndatum(vertrag))
                {
                    IBT_Meldung eineMeldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FixeAnzahl, "Das Ablaufdatum muss nach dem Beginn liegen.");
                    // The date error is attached to the child with key "VtrgEnde", not to the
                    // group, so it shows at the end date field.
                    gruppeVertrag.KindInfos.FirstOrDefault(x => x.Schluessel == "VtrgEnde").AddMeldung(eineMeldung);
                }

                // The six attribute checks together express the rule that at least one kind of
                // supplementary cover must be chosen.
                bool istEineKrankenhausTageGeldZuVorhanden = vertrag.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.Krankenhaustagegeld);
                bool istEineStationaereZuVorhanden = vertrag.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.StationaereWahlleistungenTarifGehobene1);
                bool istEineAmbulanteZuVorhanden = vertrag.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.AmbulanteZusatzversicherungTarifGehobeneAmbulanteLeistungen1);
                bool istEineZahnzusatzVorhanden = vertrag.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.Zahnzusatzversicherung);
                bool istEinKrankentagegeldVorhanden = vertrag.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.Krankentagegeld);
                bool istEinePflegetagegeldVorhanden = vertrag.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.Pflegetagegeld);
                // Example: a contract with only Zahnzusatzversicherung set makes
                // istEineZahnzusatzVorhanden true, so the whole condition is false and no error is
                // raised.
                if (!istEineKrankenhausTageGeldZuVorhanden && !istEineStationaereZuVorhanden && !istEineAmbulanteZuVorhanden && !istEineZahnzusatzVorhanden && !istEinKrankentagegeldVorhanden && !istEinePflegetagegeldVorhanden)
                {
                    IBT_Meldung eineMeldung2 = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FixeAnzahl, "Bitte mindestens eine Zusatzversicherung auswählen");
                    // The error goes on the first child. The loop then sets UpdateNoetig on the
                    // first six children, and ElementAt requires the group to hold at least six
                    // children at this point.
                    gruppeVertrag.KindInfos.First().AddMeldung(eineMeldung2);
                    for (int n = 0; n < 6; n++)
                    {
                        gruppeVertrag.KindInfos.ElementAt(n).UpdateNoetig = true;
                    }
                }
            }

            return gruppeVertrag;
        }

        /// <summary>
        /// Fügt die Erfassungsfelder der Leistungen einer Krankenversicherung hinzu.
        /// </summary>
        /// <param name="gruppeVertrag">Ein Erfassungsfeld in dem der Baum hängt.</param>
        /// <param name="parameterliste">Die Parameterliste.</param>
        /// <param name="tagegeldAnzeigen">Gibt an ob das Tagegeld angezeigt werden soll.</param>
        public void AddEfiKvLeistung(BT_ErfassungsfeldInfo gruppeVertrag, BT_Analyseparameter parameterliste, bool tagegeldAnzeigen)
        {
            // A null group or null parameters add nothing and raise no error.
            if (gruppeVertrag == null || parameterliste == null)
            {
                return;
            }

            bool istZalrorixVorhanden = false;
            // The `as` cast yields null for any contract that is not a BT_PkvVertrag. Such a
            // contract is then treated as not ZALRORIX, and the general questions are shown.
            BT_PkvVertrag vertrag = parameterliste.Vertrag as BT_PkvVertrag;

            // A policy of type ZALRORIX supplement skips the general cover questions. If daily
            // allowance is requested, it shows the care fields instead of sickness daily
            // allowance.
            if (vertrag != null && vertrag.ArtID == BT_ST_KVVersicherungart.ZALRORIXErgaenzung)
            {
                istZalrorixVorhanden = true;
            }

            // The AusgabedatenVersion1 marker is passed to the factories only when there is no
            // contract and the group belongs to "GrpPkvAlleLeistungen". Otherwise it stays null
            // and the fields are created without it.
            BT_Kennzeichen? ausgabedatenVersion1Kennzeichen = null;
            if (parameterliste.Vertrag == null && BT_DMSchnittstelleErweiterungen.IstInGruppe(gruppeVertrag, "GrpPkvAlleLeistungen"))
            {
                ausgabedatenVersion1Kennzeichen = BT_Kennzeichen.AusgabedatenVersion1;
            }

            // The order of these calls sets the order of the fields in the group: ZALRORIX
            // supplement, dental, stationary, hospital daily allowance, preventive care, then
            // travel abroad.
            if (!istZalrorixVorhanden)
            {
                BT_AnalyseEfiFactory.VertragZalrorixErgaenzungJN(ausgabedatenVersion1Kennzeichen).AddTo(gruppeVertrag, parameterliste, this.GetWertBestehenderVertragObj);
                BT_AnalyseEfiFactory.VertragZahnersatzJN(ausgabedatenVersion1Kennzeichen).AddTo(gruppeVertrag, parameterliste, this.GetWertBestehenderVertragObj);
                this.AddEfiStationaer(gruppeVertrag, parameterliste, ausgabedatenVersion1Kennzeichen);
                this.AddEfiKrankenhaustagegeld(gruppeVertrag, parameterliste, ausgabedatenVersion1Kennzeichen);
                BT_AnalyseEfiFactory.VertragVorsorgeJaNein(ausgabedatenVersion1Kennzeichen).AddTo(gruppeVertrag, parameterliste, this.GetWertBestehenderVertragObj);
                BT_AnalyseEfiFactory.VertragKrankenAuslandJaNein(ausgabedatenVersion1Kennzeichen).AddTo(gruppeVertrag, parameterliste, this.GetWertBestehenderVertragObj);
            }

            // With tagegeldAnzeigen false, no daily allowance fields are added at all, whatever
            // the contract type.
            if (tagegeldAnzeigen)
            {
                if (istZalrorixVorhanden)
                {
                    this.AddEfiPflege(gruppeVertrag, parameterliste, ausgabedatenVersion1Kennzeichen);
                }
                else
                {
                    this.AddEfiKrankentagegeld(gruppeVertrag, parameterliste, ausgabedatenVersion1Kennzeichen);
                }
            }
        }

        /// <summary>
        /// Fügt den Vertrag "StationäreLeistungen" hinzu.
        /// </summary>
        /// <param name="gruppeVertrag">Ein Erfassungsfeld in dem der Baum hängt.</param>
        /// <param name="parameterliste">Die Parameterliste.</param>
        /// <param name="kennzeichen">Das Kennzeichen.</param>
        private void AddEfiStationaer(BT_ErfassungsfeldInfo gruppeVertrag, BT_Analyseparameter parameterliste, BT_Kennzeichen? kennzeichen)
        {
            // The yes/no field is attached first, and its Wert is only read after that, to decide
            // how the dependent bed count field is marked.
            BT_ErfassungsfeldInfo<bool?> efiVtrgStationaerJn = BT_AnalyseEfiFactory.VertragStationaerJaNein(kennzeichen);
            efiVtrgStationaerJn.AddTo(gruppeVertrag, parameterliste, this.GetWertBestehenderVertragObj);
            BT_ErfassungsfeldInfo<string> efiVtrgStationaerAnzahlBetten = BT_AnalyseEfiFactory.VertragStationaerAnzahlBetten(kennzeichen);
            // The comparison `!= true` on a bool? treats both null and false as "not selected". In
            // either case the bed count field is marked Gui.
            if (efiVtrgStationaerJn.Wert != true)
            {
                efiVtrgStationaerAnzahlBetten.AddKennzeichen(BT_Kennzeichen.Gui);
            }

            efiVtrgStationaerAnzahlBetten.AddTo(gruppeVertrag, parameterliste, this.GetWertBestehenderVertragObj);
            // Registers a condition on the group that compares VtrgStationaerJN with true for the
            // field VtrgStationaerAnzahlBetten. This ties the bed count field to the yes/no
            // answer.
            gruppeVertrag.AddBedingung(BT_BedingungFabrik.DelUnsichtbar("VtrgStationaerJN", BT_Vergleich.Gleich, true, "VtrgStationaerAnzahlBetten"));
        }

        /// <summary>
        /// Fügt den Vertrag "KrankenhaustagegeldEfi" hinzu.
        /// </summary>
        /// <param name="gruppeVertrag">Ein Erfassungsfeld in dem der Baum hängt.</param>
        /// <param name="parameterliste">Die Parameterliste.</param>
        /// <param name="kennzeichen">Das Kennzeichen.</param>
        public void AddEfiKrankenhaustagegeld(BT_ErfassungsfeldInfo gruppeVertrag, BT_Analyseparameter parameterliste, BT_Kennzeichen? kennzeichen)
        {
            BT_ErfassungsfeldInfo<bool?> efiVtrgTagegeldJn = BT_AnalyseEfiFactory.KrankenhaustagegeldJaNein(kennzeichen);
            efiVtrgTagegeldJn.AddTo(gruppeVertrag, parameterliste, this.GetWertBestehenderVertragObj);
            BT_ErfassungsfeldInfo<decimal?> efiVtrgKrankenhausTagegeldEuro = BT_AnalyseEfiFactory.KrankenhaustagegeldEuro(kennzeichen);
            // Same pattern as the stationary fields: a null or false answer marks the euro amount
            // field Gui.
            if (efiVtrgTagegeldJn.Wert != true)
            {
                efiVtrgKrankenhausTagegeldEuro.AddKennzeichen(BT_Kennzeichen.Gui);
            }

            efiVtrgKrankenhausTagegeldEuro.AddTo(gruppeVertrag, parameterliste, this.GetWertBestehenderVertragObj);
            // Here the target key is taken from the euro field's own Schluessel instead of a
            // literal. A change of that key in the factory is therefore followed automatically.
            gruppeVertrag.AddBedingung(BT_BedingungFabrik.DelUnsichtbar("VtrgKrankenhausTagegeldJN", BT_Vergleich.Gleich, true, efiVtrgKrankenhausTagegeldEuro.Schluessel));
        }

        /// <summary>
        /// Fügt den Vertrag "Pflege" hinzu.
        /// </summary>
        /// <param name="gruppeVertrag">Ein Erfassungsfeld in dem der Baum hängt.</param>
        /// <param name="parameterliste">Die Parameterliste.</param>
        /// <param name="kennzeichen">Das Kennzeichen.</param>
        public void AddEfiPflege(BT_ErfassungsfeldInfo gruppeVertrag, BT_Analyseparameter parameterliste, BT_Kennzeichen? kennzeichen)
        {
            bool istZALRORIXVorhanden = false;
            // This tolerates null parameters. When it is null, the ZALRORIX-supplement variant of the
            // care fields is not used.
            BT_PkvVertrag vertrag = parameterliste == null ? null : parameterliste.Vertrag as BT_PkvVertrag;

            if (vertrag != null && vertrag.ArtID == BT_ST_KVVersicherungart.ZALRORIXErgaenzung)
            {
                istZALRORIXVorhanden = true;
            }

            // The ZALRORIX flag is forwarded to both the daily and the monthly care factories.
            // PflegeBahr is added without any marker or flag.
            BT_AnalyseEfiFactory.Pflegetagegeld(kennzeichen, istZALRORIXVorhanden).AddTo(gruppeVertrag, parameterliste, this.GetWertBestehenderVertragObj);
            BT_AnalyseEfiFactory.PflegeMonatRente(kennzeichen, istZALRORIXVorhanden).AddTo(gruppeVertrag, parameterliste, this.GetWertBestehenderVertragObj);
            BT_AnalyseEfiFactory.PflegeBahr.AddTo(gruppeVertrag, parameterliste, this.GetWertBestehenderVertragObj);
        }

        /// <summary>
        /// Fügt den Vertrag "Krankentagegeld" hinzu.
        /// </summary>
        /// <param name="gruppeVertrag">Ein Erfassungsfeld in dem der Baum hängt.</param>
        /// <param name="parameterliste">Die Parameterliste.</param>
        /// <param name="kennzeichen">Das Kennzeichen.</param>
        public void AddEfiKrankentagegeld(BT_ErfassungsfeldInfo gruppeVertrag, BT_Analyseparameter parameterliste, BT_Kennzeichen? kennzeichen = null)
        {
            // The kennzeichen parameter defaults to null, so callers that omit it get the sickness
            // daily allowance fields without any marker.
            BT_AnalyseEfiFactory.KrankentagegeldEuro(kennzeichen).AddTo(gruppeVertrag, parameterliste, this.GetWertBestehenderVertragObj);
            BT_AnalyseEfiFactory.KrankengeldAbWocheEfi.AddTo(gruppeVertrag, parameterliste, this.GetWertBestehenderVertragObj);
        }

        /// <summary>
        /// Gibt die Erfassungsfelder für das Expandertextfeld "GrpKapitalVertraege" wieder.
        /// </summary>
        /// <param name="pruefen">Gibt an ob die Eingaben geprüft werden sollen.</param>
        /// <param name="istSchnellCheck">Gibt an ob wir uns im Schnellcheck befinden.</param>
        /// <returns>Die Erfassungsfelder</returns>
        private BT_ErfassungsfeldInfo GetExpanderKapitalVertraege(bool pruefen, bool istSchnellCheck)
        {
            // Outer expander group with the key "GrpKapitalVertraege" and the display text
            // "Vermögen". Each contract group below becomes one of its children.
            BT_ErfassungsfeldInfo gruppeKapitalVertraege = new BT_ErfassungsfeldInfo("GrpKapitalVertraege", "Vermögen");
            List<BT_KapitalVertrag> alleVorhandenenVertraege = this.GetAlleKapitalVertraege();
            // Sorting by NummerImVersicherungscheck decides which contract counts as the last one.
            // That contract is the only one that receives the "Weiteren Vertrag?" prompt.
            alleVorhandenenVertraege.Sort(BT_VersorgungBasis.CompareNummerImVersicherungscheck);
            var letzterVertrag = alleVorhandenenVertraege.LastOrDefault();

            // With an empty list, a single placeholder group is built from a null contract and
            // marked as last. The expander therefore always has at least one child.
            if (alleVorhandenenVertraege.Count == 0)
            {
                gruppeKapitalVertraege.Add(this.GetGruppeKapitalVertraege(null, true, pruefen, istSchnellCheck));
            }
            else
            {
                foreach (var vertrag in alleVorhandenenVertraege)
                {
                    bool istLetzterVertrag = false;

                    // Only the element equal to the last one after sorting is flagged as last, so
                    // exactly one group gets the prompt when contracts exist.
                    if (letzterVertrag != null && vertrag == letzterVertrag)
                    {
                        istLetzterVertrag = true;
                    }

                    gruppeKapitalVertraege.Add(this.GetGruppeKapitalVertraege(vertrag, istLetzterVertrag, pruefen, istSchnellCheck));
                }
            }

            // Opens the last child group added, which is the placeholder group when no contracts
            // exist.
            this.ExpanderAufklappen(gruppeKapitalVertraege.KindInfos.LastOrDefault(), gruppeKapitalVertraege.Schluessel);
            return gruppeKapitalVertraege;
        }

        /// <summary>
        /// Gibt die Erfassungsgruppe für das Vermögen, und dessen Unterpunkten wieder.
        /// </summary>
        /// <param name="vertrag">Der Kapitalvertrag.</param>
        /// <param name="istLetzterVertrag">Die Information ob es der letzte Vertrag ist.</param>
        /// <param name="pruefen">Gibt an ob die Eingaben geprüft werden sollen.</param>
        /// <param name="istSchnellCheck">Gibt an ob wir uns im Schnellcheck befinden.</param>
        /// <returns>Die Erfassungsgruppe für das Vermögen, und dessen Unterpunkten wieder.</returns>
        private BT_ErfassungsfeldInfo GetGruppeKapitalVertraege(BT_KapitalVertrag vertrag, bool istLetzterVertrag, bool pruefen, bool istSchnellCheck)
        {
            BT_Person person = this.GetVersichertePersonVersicherungscheck(vertrag);
            BT_Analyseparameter parameterliste = new BT_Analyseparameter()
            {
                Person = person,
                Vertrag = vertrag
            };
            BT_ErfassungsfeldInfo gruppeVertrag = new BT_ErfassungsfeldInfo();
            if (vertrag != null && vertrag.NummerImVersicherungscheck.HasValue)
            {
                // The display text starts with the text for the insurance type, followed by the
                // person's name. The key follows the same numbering as the health groups, e.g.
                // number 2 gives "GrpVermoegen2".
                string vertragsArt = BT_Versorgungsanalyse.GetTextArtDerVersicherung(vertrag);
                gruppeVertrag.Schluessel = "GrpVermoegen" + vertrag.NummerImVersicherungscheck;
                gruppeVertrag.AnzeigeText = vertragsArt + " " + this.GetAnzeigenameDerPerson(person, string.Empty);
            }
            else
            {
                gruppeVertrag.Schluessel = "GrpVermoegen" + 0;
                gruppeVertrag.AnzeigeText = "Sonstige Vorsorge";
            }

            if (vertrag == null)
            {
                BT_AnalyseEfiFactory.VertragVorhanden.AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
            }
            else
            {
                gruppeVertrag.AddKennzeichen(BT_Kennzeichen.Hauptsicht);
                BT_AnalyseEfiFactory.VermoegenArt.AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                // The free description field is offered only for Sonstiges and
                // RuerupRentenVersicherung. For every other type, Bezeichnung is reset to null on
                // the contract object itself, not only in the display.
                if (vertrag.ArtID == BT_ST_Anlageform.Sonstiges || vertrag.ArtID == BT_ST_Anlageform.RuerupRentenVersicherung)
                {
                    BT_AnalyseEfiFactory.VertragBezeichnung.AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                }
                else
                {
                    vertrag.Bezeichnung = null;
                }

                this.CreateEfiVersichertePerson(this.KundeAlsPerson, false, true).AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                this.AddEfiAbfrageEvradorUndGesellschaft(gruppeVertrag, parameterliste);
                if (istSchnellCheck)
                {
                    BT_AnalyseEfiFactory.VertragEnde.AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                }
                else
                {
                    BT_AnalyseEfiFactory.VertragBeginn().AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                    // VertragEnde is held in a local variable so that the date error below can be
                    // attached to it directly, without searching KindInfos by key.
                    var vertragEnde = BT_AnalyseEfiFactory.VertragEnde;
                    vertragEnde.AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                    var vertragSumme = BT_AnalyseEfiFactory.VertragSumme;
                    // The summary field is shown here with the label "Leistung/Sparsumme" instead
                    // of its default text.
                    vertragSumme.AnzeigeText = "Leistung/Sparsumme";
                    vertragSumme.AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                    BT_AnalyseEfiFactory.Beitrag.AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                    BT_AnalyseEfiFactory.Zahlweise.AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                    BT_AnalyseEfiFactory.Notiz.AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                    // The date check for capital contracts sits inside the full mode branch, so it
                    // does not run in Schnellcheck, unlike the health group.
                    if (pruefen && this.IstAblaufdatumVorBeginndatum(vertrag))
                    {
                        IBT_Meldung eineMeldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FixeAnzahl, "Das Ablaufdatum muss nach dem Beginn liegen.");
                        vertragEnde.AddMeldung(eineMeldung);
                    }
                }

                BT_AnalyseEfiFactory.Wiedervorlage(vertrag).AddTo(gruppeVertrag, parameterliste, this.GetWertZukunft);
                if (istLetzterVertrag)
                {
                    BT_AnalyseEfiFactory.WeitereEingabe("Weiteren Vertrag?").AddTo(gruppeVertrag, parameterliste, this.GetWertExistenzsicherheit);
                }
            }

            return gruppeVertrag;
        }

        /// <summary>
        /// Gibt den anzuzeigenden Wert der gewünschten Altersrente wieder
        /// </summary>
        /// <param name="efi">Das Erfassungsfeld</param>
        /// <param name="bipro">Die Parameterliste</param>
        /// <returns>
        /// der gewünschte Wert.
        /// </returns>
        private object GetWertGewuenschteAltersrente(BT_ErfassungsfeldInfo efi, object bipro)
        {
            // Each link in the chain is checked for null: parameters, person, partner data and the
            // desired old-age building block. The first missing link returns null.
            BT_Analyseparameter parameterliste = bipro as BT_Analyseparameter;
            if (parameterliste == null)
            {
                return null;
            }

            BT_Person person = parameterliste.Person;
            if (person == null)
            {
                return null;
            }

            BT_AnalysePartnerDaten analysePartnerDaten = person.GetAnalysePartnerDaten();
            if (analysePartnerDaten == null)
            {
                return null;
            }

            BT_GewuenschterVersorgungsbaustein gewuenschteAltersrente = analysePartnerDaten.GetGewuenschterVersorgungsbaustein(BT_ST_Versorgungsart.Alter);
            if (gewuenschteAltersrente == null)
            {
                return null;
            }

            // The field key selects the value. "VorgabeArt" returns the Schluessel of the info
            // created from VorgabeArt, or falls through to null when Create returns null. Both
            // pension keys return the same Wert, and any other key yields null.
            switch (efi.Schluessel)
            {
                case "VorgabeArt":
                    BT_NaeherungErfassungInfo naeherungsInfo = BT_NaeherungErfassungInfo.Create(gewuenschteAltersrente.VorgabeArt);
                    if (naeherungsInfo != null)
                    {
                        return naeherungsInfo.Schluessel;
                    }

                    break;
                case "VorgabeRente":
                case "VorgabeRentePartner":
                    return gewuenschteAltersrente.Wert;
            }

            return null;
        }

        #endregion
    }
}
