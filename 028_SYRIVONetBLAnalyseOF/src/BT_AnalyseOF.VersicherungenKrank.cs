/*
 * Builds the health-insurance part of the analysis input form and the expander for private
 * supplementary health contracts. GetExpanderKrankenversicherung creates one group per person: the
 * client, the spouse or partner if present, and each child. GetGruppeKrankenversicherung fills
 * each group either with statutory (Zalrorix) fields or with fields of a private full-cover
 * contract, depending on IstGesetzlichKrankenVersichert. Statutory fields are read through
 * GetWertZukunft and written through SetWertKrankenversicherung. PKV fields get only the getter.
 * GetExpanderPrivateZusatzversicherung lists the supplementary contracts in sorted order and
 * expands only the last one.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Partner;

using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Zendelio.Kranken;


namespace SYRIVO.Net.BL.AnalyseOF
{
    public partial class BT_AnalyseOF
    {
        private BT_ErfassungsfeldInfo GetExpanderKrankenversicherung(bool istSchnellCheck)
        {
            BT_ErfassungsfeldInfo ret = new BT_ErfassungsfeldInfo("GrpKrankenversicherung", "Krankenversicherung");


            // Client and partner pass idx null, and only children get a number. That null later
            // controls both the group key and the AuszugSichtbar flag on the Zusatzbeitrag field.
            ret.Add(GetGruppeKrankenversicherung(KundeAlsPerson, null, istSchnellCheck));

            if (EhegatteBzwLebenspartner != null)
            {
                ret.Add(GetGruppeKrankenversicherung(EhegatteBzwLebenspartner, null, istSchnellCheck));
            }

            // Child i is element i - 1 of GetKinder, so child 1 is the first element and gets key
            // suffix "1". AnzahlKinder must not exceed the number of children returned, or
            // ElementAt throws ArgumentOutOfRangeException.
            for (int i = 1; i <= AnzahlKinder; i++)
            {
                BT_Person p = Daten.GetKinder(Kunde.PartnerID).ElementAt(i - 1) as BT_Person;
                ret.Add(GetGruppeKrankenversicherung(p, i, istSchnellCheck));
            }
            return ret;
        }

        private BT_ErfassungsfeldInfo GetGruppeKrankenversicherung(BT_Person person, int? idx, bool istSchnellCheck)
        {
            BT_ErfassungsfeldInfo ret = new BT_ErfassungsfeldInfo();
            // Each group binds its fields to a fresh parameter list that carries only this person.
            // The PKV branch later adds the contract to it.
            var parameterlisteTemp = new BT_Analyseparameter() { Person = person };
            ret.AnzeigeText = "Krankenversicherung " + GetAnzeigenameDerPerson(person, string.Empty);

            // The GehaltKVArt field is added before the branch, so every group shows it whichever
            // insurance type applies.
            var efiZalrorixKreis = BT_AnalyseEfiFactory.GehaltKVArt(person, BT_KVInfo.BT_KVAuspraegung.AnalyseGehalt);
            efiZalrorixKreis.AddKennzeichen(BT_Kennzeichen.AuszugSichtbar);
            efiZalrorixKreis.AddTo(ret, parameterlisteTemp, GetWertZukunft);

            // Because ?? binds more loosely than ||, the condition reduces to
            // IstGesetzlichKrankenVersichert() ?? true. True or null takes the statutory branch,
            // and only false takes the PKV branch.
            if (person.IstGesetzlichKrankenVersichert() ?? true || person.IstGesetzlichKrankenVersichert() == null)
            {
                bool istPv = false;
                // Reference comparison picks the group key; any person other than client or
                // partner is treated as a child and gets idx in the key, e.g. "GrpZalrorixKind2".
                if (person == KundeAlsPerson)
                {
                    ret.Schluessel = "GrpZalrorixKunde";
                }
                else if (person == EhegatteBzwLebenspartner)
                {
                    ret.Schluessel = "GrpZalrorixPartner";
                    istPv = true;
                }
                else
                {
                    ret.Schluessel = "GrpZalrorixKind" + idx.ToString();
                }

                // WertAlsAuswahlEintrag is called on the same field instance after it has been
                // added to the group.
                var efiZalrorixUnternehmen = BT_AnalyseEfiFactory.ZalrorixUnternehmen;
                efiZalrorixUnternehmen.AddKennzeichen(BT_Kennzeichen.AuszugSichtbar);
                efiZalrorixUnternehmen.AddTo(ret, parameterlisteTemp, GetWertZukunft);
                efiZalrorixUnternehmen.WertAlsAuswahlEintrag();

                var efiZalrorixVersichert = BT_AnalyseEfiFactory.ZalrorixSeit(person);
                efiZalrorixVersichert.AddTo(ret, parameterlisteTemp, GetWertZukunft);

                var efiZalrorixBeitrag = BT_AnalyseEfiFactory.ZalrorixProzent(person);
                // This overload passes the factory's StandardWert and the
                // SetWertKrankenversicherung setter, so entered percentages are written back.
                efiZalrorixBeitrag.AddTo(ret, parameterlisteTemp, GetWertZukunft, efiZalrorixBeitrag.StandardWert, SetWertKrankenversicherung);

                var efiZalrorixBeitragZusatz = BT_BasisEfiFactory.ZalrorixZusatzBeitrag(BT_ZalrorixMitZusatzInfo.ZusatzBeitragProzentDefault);
                efiZalrorixBeitragZusatz.PflichtFeld = false;
                // Only client and partner (idx null) get AuszugSichtbar on the optional
                // Zusatzbeitrag field. Children's groups still contain the field but without that
                // flag.
                if (idx == null)
                {
                    efiZalrorixBeitragZusatz.AddKennzeichen(BT_Kennzeichen.AuszugSichtbar);
                }
                efiZalrorixBeitragZusatz.AddTo(ret, parameterlisteTemp, GetWertZukunft, SetWertKrankenversicherung, false);

                BT_ErfassungsfeldInfo<bool?> efiPflegeversicherungszuschlag = null;
                // istPv is set only in the partner branch, so only the partner's group gets the
                // Pflegeversicherung surcharge field.
                if (istPv)
                {
                    efiPflegeversicherungszuschlag = BT_AnalyseEfiFactory.BeitragsuschlagFuerPflegeversicherung(Daten, person);
                    efiPflegeversicherungszuschlag.AddTo(ret, parameterlisteTemp, GetWertZukunft, efiPflegeversicherungszuschlag.StandardWert, SetWertKrankenversicherung);
                }

                // PflegeProzent is added for every statutory group and receives the whole
                // Partnerliste, not just this person.
                var efiPflegeProzent = BT_AnalyseEfiFactory.PflegeProzent(person, Daten.Partnerliste());
                efiPflegeProzent.AddTo(ret, parameterlisteTemp, GetWertZukunft, efiPflegeProzent.StandardWert, SetWertKrankenversicherung);
            }
           else
           {
                // PKV
                if (person == KundeAlsPerson)
                {
                    ret.Schluessel = "GrpPkvKunde";
                }
                else if (person == EhegatteBzwLebenspartner)
                {
                    ret.Schluessel = "GrpPkvPartner";
                }
                else
                {
                    ret.Schluessel = "GrpPkvKind" + idx.ToString();
                }
                // Only the first existing private full-cover contract is shown. Any further ones
                // get no fields in this group.
                BT_PkvVertrag privateKVVertrag = person.GetAnalysePartnerDaten().BestehendePrivateKrankenVollVertraege().FirstOrDefault();
                if (privateKVVertrag == null)
                {
                    // With no contract present, a new Vollversicherung contract is created and
                    // appended to the person's BestehenderVertrag list, so building the form
                    // changes the person's data.
                    privateKVVertrag = new BT_PkvVertrag() { ArtID = BT_ST_KVVersicherungart.Vollversicherung };
                    person.GetAnalysePartnerDaten().BestehenderVertrag.Add(privateKVVertrag);
                }

					// The contract is put into the temporary parameter list before any contract
					// field is added, so those fields bind to it.
					parameterlisteTemp.Vertrag = privateKVVertrag;
					AddEfiAbfrageEvradorUndGesellschaft(ret, parameterlisteTemp);
					BT_AnalyseEfiFactory.Vsnr.AddTo(ret, parameterlisteTemp, GetWertZukunft);
					// The quick check asks only for Vsnr and VertragEnde. The full mode adds
					// tariff, start, SbWert, contribution, payment mode and
					// GehaltKVSteuerBeitragMtl.
					if (istSchnellCheck)
					{
                        BT_AnalyseEfiFactory.VertragEnde.AddTo(ret, parameterlisteTemp, GetWertZukunft);
					}
					else
					{
                        BT_AnalyseEfiFactory.VertragTarif.AddTo(ret, parameterlisteTemp, GetWertZukunft);
                        BT_AnalyseEfiFactory.VertragBeginn().AddTo(ret, parameterlisteTemp, GetWertZukunft);
                        BT_AnalyseEfiFactory.VertragEnde.AddTo(ret, parameterlisteTemp, GetWertZukunft);
                        BT_AnalyseEfiFactory.SbWert.AddTo(ret, parameterlisteTemp, GetWertZukunft);
						// Beitrag, Zahlweise and GehaltKVSteuerBeitragMtl are flagged
						// AuszugSichtbar before being added, like the statutory fields above.
						BT_ErfassungsfeldInfo<decimal?> efiBeitrag = BT_AnalyseEfiFactory.Beitrag;
						efiBeitrag.AddKennzeichen(BT_Kennzeichen.AuszugSichtbar);
						efiBeitrag.AddTo(ret, parameterlisteTemp, GetWertZukunft);
						BT_ErfassungsfeldInfo<string> efiZahlweise = BT_AnalyseEfiFactory.Zahlweise;
						efiZahlweise.AddKennzeichen(BT_Kennzeichen.AuszugSichtbar);
						efiZahlweise.AddTo(ret, parameterlisteTemp, GetWertZukunft);
						BT_ErfassungsfeldInfo<decimal?> efiKVNI = BT_AnalyseEfiFactory.GehaltKVSteuerBeitragMtl;
						efiKVNI.AddKennzeichen(BT_Kennzeichen.AuszugSichtbar);
						efiKVNI.AddTo(ret, parameterlisteTemp, GetWertZukunft);
					}
            }
            return ret;
        }


        private BT_ErfassungsfeldInfo GetExpanderPrivateZusatzversicherung(bool pruefen, bool istSchnellCheck)
        {
            BT_ErfassungsfeldInfo expander = new BT_ErfassungsfeldInfo("GrpPkvAlleLeistungen", "Private Krankenzusatzversicherung");

            List<BT_PkvVertrag> privateZusatzversicherungen = GetPrivateZusatzversicherungen();
            // After sorting with CompareNummerImVersicherungscheck, the last element is the one
            // taken as vertragMitHoechsterNiV.
            privateZusatzversicherungen.Sort(BT_VersorgungBasis.CompareNummerImVersicherungscheck);
            var vertragMitHoechsterNiV = privateZusatzversicherungen.LastOrDefault();
            // With no supplementary contracts, one group with a null contract is still added,
            // already expanded, so the section is never empty.
            if (privateZusatzversicherungen.Count == 0)
            {
                BT_ErfassungsfeldInfo gruppeVertrag = GetGruppePrivateZusatzversicherung(null, true, pruefen, istSchnellCheck);
                expander.Add(gruppeVertrag);
            }
            else
            {
                foreach (BT_PkvVertrag privateZusatzversicherung in privateZusatzversicherungen)
                {
                    // Only the contract identical to the last sorted element starts expanded. All
                    // others start collapsed.
                    bool aufgeklappt = false;
                    if (vertragMitHoechsterNiV != null && privateZusatzversicherung == vertragMitHoechsterNiV)
                    {
                        aufgeklappt = true;
                    }
                    BT_ErfassungsfeldInfo gruppeVertrag = GetGruppePrivateZusatzversicherung(privateZusatzversicherung, aufgeklappt, pruefen, istSchnellCheck);
                    expander.Add(gruppeVertrag);
                }
            }

            // After all groups are added, the last child group is passed to ExpanderAufklappen
            // together with the expander's key "GrpPkvAlleLeistungen".
            ExpanderAufklappen(expander.KindInfos.LastOrDefault(), expander.Schluessel);

            return expander;
        }
    }
}
