/*
 * Adds extra capture fields for employment status, company entry date and, where it applies,
 * company exit date into the insurance group tree of the series offer, and binds them to the
 * insured person's employment data. AddEfisAuslagerung decides which fields to add and passes each
 * one to EfiNachtraeglichEinfuegen. That method finds the target node by path, records the field's
 * key and path in zusaetzlicheEfis, and places the field at a fixed child index.
 * GetWertGruppeVersorgung reads field values from the model. SetWertGruppeVersorgung writes the
 * insurance group back, then follows the recorded paths to find each added field and stores its
 * value through SetWertZusaetzlicheEfis.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavSerienangebotBasis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BavOF;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.AntragOF;
using BT_VersorgungInfo = SYRIVO.Net.BL.BavOF.BT_BavEfiSchluessel;

namespace SYRIVO.Net.BL.BAVSerienangebot
{
    /// <summary>
    /// Spezialfunktionen Serienangebotsgenerator BAV-TarifBuilder
    /// </summary>
    public partial class BT_BAVSerienangebot : BT_BavSerienangebotBasis
    {
        private enum DateiTyp
        {
            CSV,
            EXCEL
        }

        /// <summary>
        /// The exit-date field is added only when there is no employment record, no status, or the
        /// status is retiree or departed; for any other status it is left out and the stored exit
        /// date is cleared, so no exit date remains without a field showing it. Positions 3, 4 and
        /// 5 place the three fields in that order under the VP1 node.
        /// </summary>
        private void AddEfisAuslagerung(BT_ErfassungsfeldInfo ergebnis)
        {
            var pfad = new List<string>()
            {
                BT_VersorgungInfo.GruppeVersicherungen,
                BT_VersorgungInfo.GruppeVP1
            };
            EfiNachtraeglichEinfuegen(ergebnis, BT_BavSerienEfi.EfiStatus, pfad, 3);
            EfiNachtraeglichEinfuegen(ergebnis, BT_BavSerienEfi.EfiBetriebseintritt, pfad, 4);
            if (VersichertePerson.Berufstaetigkeit == null || VersichertePerson.Berufstaetigkeit.Berufsstatus == null || VersichertePerson.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.Rentner_5 || VersichertePerson.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.Ausgeschiedener)
                EfiNachtraeglichEinfuegen(ergebnis, BT_BavSerienEfi.EfiBetriebsaustritt, pfad, 5);
            else
                VersichertePerson.Berufstaetigkeit.Betriebsaustritt_DateTime = null;
        }
        /// <summary>
        /// Fügt das Efi an gewünschter Postion im tabEfi (inkl. Ersteller der Kindinfos) ein
        /// </summary>
        /// <param name="tabEfi"></param>
        /// <param name="neuesEfi"></param>
        /// <param name="pfad">In welchem Knoten liegt das EFI</param>
        /// <param name="position"></param>
        private void EfiNachtraeglichEinfuegen(BT_ErfassungsfeldInfo tabEfi, BT_ErfassungsfeldInfo neuesEfi, List<string> pfad, int position)
        {
            // If no node is found for pfad, the field is neither recorded nor inserted.
            var expander = GetEfiNachfahre(tabEfi, pfad);
            if (expander != null)
            {
                // A key is recorded only once, so repeated calls for the same field keep a single
                // entry; SetWertGruppeVersorgung later follows the stored path to find the field
                // again.
                if (!zusaetzlicheEfis.Any(x => x.Item1 == neuesEfi.Schluessel))
                {
                    zusaetzlicheEfis.Add(new Tuple<string, List<string>>(neuesEfi.Schluessel, pfad));
                }
                EfiEinfuegenAnPos(expander, neuesEfi, position);
            }
            
        }

        /// <summary>
        /// The new field gets GetWertGruppeVersorgung as getter and SetWertZusaetzlicheEfis as
        /// setter; only string, DateTime?, bool? and int? fields are handled.
        /// </summary>
        private void EfiEinfuegenAnPos(BT_ErfassungsfeldInfo expander, BT_ErfassungsfeldInfo neuesEfi, int position)
        {
            if (neuesEfi is BT_ErfassungsfeldInfo<string>)
                (neuesEfi as BT_ErfassungsfeldInfo<string>).AddTo(expander, GetWertGruppeVersorgung, SetWertZusaetzlicheEfis, true);

            else if (neuesEfi is BT_ErfassungsfeldInfo<DateTime?>)
                (neuesEfi as BT_ErfassungsfeldInfo<DateTime?>).AddTo(expander, GetWertGruppeVersorgung, SetWertZusaetzlicheEfis, true);

            else if (neuesEfi is BT_ErfassungsfeldInfo<bool?>)
               (neuesEfi as BT_ErfassungsfeldInfo<bool?>).AddTo(expander, GetWertGruppeVersorgung, SetWertZusaetzlicheEfis, true);

            else if (neuesEfi is BT_ErfassungsfeldInfo<int?>)
                (neuesEfi as BT_ErfassungsfeldInfo<int?>).AddTo(expander, GetWertGruppeVersorgung, SetWertZusaetzlicheEfis, true);

            // Moves the element at the last index down to index position by swapping neighbours,
            // which shifts the elements in between up by one. Example: with 7 children and
            // position 3, the swaps 5/6, 4/5 and 3/4 leave the last child at index 3. If position
            // is at or past the last index, the order is unchanged.
            for (int i = expander.KindInfos.Count - 1; i > position; i--)
            {
                var temp = expander.KindInfos[i - 1];
                expander.KindInfos[i - 1] = expander.KindInfos[i];
                expander.KindInfos[i] = temp;
            }
        }

        /// <summary>
        /// The date fields and the status field yield null when the person has no employment
        /// record; unknown keys also yield null.
        /// </summary>
        private object GetWertGruppeVersorgung(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case BT_VersorgungInfo.GruppeVersicherungen:
                    return BavOF.GetWertVersicherungsschutz(efi);


                case "betriebseintritt":
                    if (VersichertePerson.Berufstaetigkeit != null)
                        return VersichertePerson.Berufstaetigkeit.Betriebseintritt_DateTime;
                    else
                        return null;

                case "betriebsaustritt":
                    if (VersichertePerson.Berufstaetigkeit != null)
                        return VersichertePerson.Berufstaetigkeit.Betriebsaustritt_DateTime;
                    else
                        return null;

                case "statusberuf":
                    if (VersichertePerson.Berufstaetigkeit != null)
                    {
                        // Each status maps to the lower-case text that SetWertZusaetzlicheEfis
                        // parses back; a status without a case here yields null.
                        switch (VersichertePerson.Berufstaetigkeit.Berufsstatus)
                        {
                            case BT_ST_Berufsstatus.Aktiver:
                                return "aktiver";                                
                            case BT_ST_Berufsstatus.Ausgeschiedener:
                                return "ausgeschiedener";                                
                            case BT_ST_Berufsstatus.Rentner_5:
                                return "rentner";                                
                            case BT_ST_Berufsstatus.Hinterbliebener:
                                return "hinterbliebener";                                
                        }

                    }

                    return null;
                    

                default: return null;


            }
        }
        /// <summary>
        /// Only the insurance group key triggers its own write and the status special handling; the
        /// loop below runs for any field key.
        /// </summary>
        private void SetWertGruppeVersorgung(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case BT_VersorgungInfo.GruppeVersicherungen:
                    BavOF.SetWertVersicherungen(efi);
                    Sonderbehandlungen(efi);
                    break;

            }
            // For each recorded extra field, finds where efi's key appears in that field's path,
            // descends from efi through the remaining path keys, then looks up the extra field by
            // its own key. Example: with path [GruppeVersicherungen, GruppeVP1] and efi
            // GruppeVersicherungen, the match is at index 0, so the code descends to the GruppeVP1
            // child and then finds the extra field's child there. A match on the last path entry
            // descends no further.
            for (int j = 0; j < zusaetzlicheEfis.Count; j++)
            {
                var pfad = zusaetzlicheEfis[j].Item2;
                for (int i = 0; i < pfad.Count; i++)
                {

                    if (pfad[i] == efi.Schluessel)
                    {
                        var expander = efi;
                        for (int k = i + 1; k < pfad.Count; k++)
                        {
                            expander = expander.KindInfos.FirstOrDefault(x => x.Schluessel == pfad[k]);
                        }

                        expander = expander.KindInfos.FirstOrDefault(x => x.Schluessel == zusaetzlicheEfis[j].Item1);
                        if (expander != null)
                            SetWertZusaetzlicheEfis(expander);
                        // Only the first occurrence of efi's key in the path is used.
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Searches the tree depth-first for the status field; the children of the status field
        /// itself are not visited.
        /// </summary>
        private void Sonderbehandlungen(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "statusberuf":
                    var val = BT_DMSchnittstelleErweiterungen.WertText(efi);
                    //Wenn Probleme festgestellt werden, wird bei den Versicherten/Einmalbeitrag geschaltet. Kann nur in diese Richtung angepasst werden.
                    var produktZugriff = Produkt.GetHauptVersicherung();
                    // With a single premium payment mode on the main insurance and an active or
                    // departed status, payment mode is cleared on the product, on its main
                    // insurance and on every contribution of both. Example: Einmalig_6 with
                    // "aktiver" leaves all four places null, while "rentner" keeps them.
                    if (produktZugriff.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 && (val == "aktiver" || val == "ausgeschiedener"))
                    {
                        produktZugriff.GewuenschteZahlungsweise = null;
                        Produkt.GewuenschteZahlungsweise = null;
                        Produkt.Beitrag.ForEach(x => x.Zahlungsweise = null);
                        produktZugriff.Beitrag.ForEach(x => x.Zahlungsweise = null);
                    }
                    break;
                default:
                    efi.KindInfos.ForEach(x => Sonderbehandlungen(x));
                    break;
            }

        }

        /// <summary>
        /// Creates an empty employment record first, so a call with any key, even one not handled
        /// below, leaves the person with a record. Dates are read with WertDatum and the status
        /// with WertText.
        /// </summary>
        private void SetWertZusaetzlicheEfis(BT_ErfassungsfeldInfo efi)
        {
            var person = VersichertePerson;
            if (person.Berufstaetigkeit == null)
                person.Berufstaetigkeit = new BT_Berufstaetigkeit();

            switch (efi.Schluessel)
            {
                case "betriebseintritt":
                    person.Berufstaetigkeit.Betriebseintritt_DateTime = BT_DMSchnittstelleErweiterungen.WertDatum(efi);
                    break;

                case "betriebsaustritt":
                    person.Berufstaetigkeit.Betriebsaustritt_DateTime = BT_DMSchnittstelleErweiterungen.WertDatum(efi);
                    break;

                case "statusberuf":
                    var val = BT_DMSchnittstelleErweiterungen.WertText(efi);
                    // An unknown or empty status text leaves the existing status unchanged.
                    switch (val)
                    {
                        case "aktiver":
                            person.Berufstaetigkeit.Berufsstatus = BT_ST_Berufsstatus.Aktiver;
                            break;
                        case "ausgeschiedener":
                            person.Berufstaetigkeit.Berufsstatus = BT_ST_Berufsstatus.Ausgeschiedener;
                            break;
                        case "rentner":
                            person.Berufstaetigkeit.Berufsstatus = BT_ST_Berufsstatus.Rentner_5;
                            break;
                        case "hinterbliebener":
                            person.Berufstaetigkeit.Berufsstatus = BT_ST_Berufsstatus.Hinterbliebener;
                            break;
                    }
                    break;
            }
        }
    }

}
