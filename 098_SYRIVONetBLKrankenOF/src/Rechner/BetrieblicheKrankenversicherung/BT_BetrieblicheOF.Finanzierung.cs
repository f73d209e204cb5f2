/*
 * Reads and edits the financing entries in TAA.Finanzierung, which callers address by a one-based
 * number fnum, and maps form field keys to company data. The getters fall back to a default
 * (AG_Beitrag100, an empty string or 0) when TAA, the list or the entry is missing, or when fnum
 * is larger than the count. The setters do nothing in those cases. Tariffs point to a financing
 * entry through FinanzierungID, and several methods convert between tariff names, IDs and entry
 * numbers to keep that link or to delete tariffs by it. GetWertFirma answers a field key from an
 * age-group count or from company, contact-person, branch and calculation properties.
 */
namespace SYRIVO.Net.BL.KrankenOF.Rechner.BetrieblicheKrankenversicherung
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.Kranken;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Zendelio;
    using SYRIVO.Net.DM.Zendelio.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Partner;


    #endregion // Using Directives


    public sealed partial class BT_BetrieblicheOF : BT_KrankenOF
    {
        #region Fachliche Eigenschaften

        #region Methoden

        #region Finanzierung

        /// <summary>
        /// Returns the financing form of entry fnum. A number past the count, a null entry or an
        /// unset form all give AG_Beitrag100, the form that GetAgAnteil maps to a 100 percent
        /// employer share.
        /// </summary>
        private BT_ST_Finanzierungsform GetFinanzierungArt(int fnum)
        {
            if (TAA == null || TAA.Finanzierung == null || TAA.Finanzierung.Count < fnum)
            {
                return BT_ST_Finanzierungsform.AG_Beitrag100;
            }

            // fnum is one-based, so entry 1 sits at index 0. Callers must pass at least 1, because
            // the check above only rejects numbers beyond the count.
            BT_Finanzierung fin = TAA.Finanzierung[fnum - 1];
            if (fin == null || !fin.FinanzierungArt.HasValue)
            {
                return BT_ST_Finanzierungsform.AG_Beitrag100;
            }

            return fin.FinanzierungArt.Value;
        }


        /// <summary>
        /// The unit is "Euro" only for a mixed-financed entry whose preset holds an amount. It is
        /// "Prozent" for every other entry that is found, and an empty string when the entry is not
        /// found.
        /// </summary>
        private string GetFinanzierungEinheit(int fnum)
        {
            if (TAA == null || TAA.Finanzierung == null || TAA.Finanzierung.Count < fnum)
            {
                return "";
            }

            BT_Finanzierung fin = TAA.Finanzierung[fnum - 1];
            if (fin == null)
            {
                return "";
            }

            if (fin.FinanzierungArt == BT_ST_Finanzierungsform.Mischfinanziert)
            {
                if (fin.VorgabeMischfinanzierung.Betrag.HasValue)
                {
                    return "Euro";
                }
            }

            return "Prozent";
        }


        /// <summary>
        /// Changes only mixed-financed entries. Switching the unit replaces the preset with a new
        /// BT_Beitrag, so the previous share is lost: "Euro" starts at amount 0, and any other
        /// string starts at 50 percent.
        /// </summary>
        private void SetFinanzierungEinheit(int fnum, string einheit)
        {
            if (TAA == null || TAA.Finanzierung == null || TAA.Finanzierung.Count < fnum)
            {
                return;
            }

            BT_Finanzierung fin = TAA.Finanzierung[fnum - 1];
            if (fin == null)
            {
                return;
            }

            if (fin.FinanzierungArt != BT_ST_Finanzierungsform.Mischfinanziert)
            {
                return;
            }

            // verändere die Einheit
            if (einheit == "Euro")
            {
                // Only Betrag is set here. GetFinanzierungEinheit later reads exactly that as the
                // unit "Euro".
                fin.VorgabeMischfinanzierung = new BT_Beitrag { Betrag = 0.0M };
            }
            else
            {
                fin.VorgabeMischfinanzierung = new BT_Beitrag { Prozentsatz = 50.0M };
            }
        }

        /// <summary>
        /// Returns the ID of entry fnum, or an empty string when the entry is not found.
        /// LoescheTarifeUeberFinanzierungNum passes this ID on as the key for deleting tariffs.
        /// </summary>
        private string GetFinanzierungId(int fnum)
        {
            if (TAA == null || TAA.Finanzierung == null || TAA.Finanzierung.Count < fnum)
            {
                return "";
            }

            BT_Finanzierung fin = TAA.Finanzierung[fnum - 1];
            if (fin == null)
            {
                return "";
            }

            return fin.FinanzierungID;
        }

        /// <summary>
        /// Linear search that returns the one-based number of the first entry with this ID, so 0
        /// means no match. Example: IDs ["A","B"] and id "B" match at i = 1, which returns 2.
        /// </summary>
        private int GetFinanzierungNum4Id(string id)
        {
            if (TAA == null || TAA.Finanzierung == null)
            {
                return 0;
            }

            for (int i = 0; i < TAA.Finanzierung.Count; i++)
            {
                if (TAA.Finanzierung[i].FinanzierungID == id)
                {
                    return i + 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Looks the tariff up in the product from HoleEinKrankenProdukt and resolves its
        /// FinanzierungID to an entry number. An unknown tariff or ID gives 0.
        /// </summary>
        private int GetFinanzierungNum4Tarif(string tarifname)
        {
            BT_Tarif tarif = HoleEinKrankenProdukt().HoleTarif(tarifname);
            if (tarif == null)
            {
                return 0;
            }

            string fid = tarif.FinanzierungID;

            return GetFinanzierungNum4Id(fid);
        }

        /// <summary>
        /// Employer share: 100 for AG_Beitrag100 and 0 for AN_Beitrag100. For any other form it
        /// returns the preset percentage if set, otherwise the preset amount, otherwise 0. The
        /// result is therefore a percentage or a euro amount, matching GetFinanzierungEinheit.
        /// </summary>
        private decimal GetAgAnteil(int fnum)
        {
            if (TAA == null || TAA.Finanzierung == null || TAA.Finanzierung.Count < fnum)
            {
                return 0.0M;
            }

            BT_Finanzierung fin = TAA.Finanzierung[fnum - 1];
            if (fin == null)
            {
                return 0.0M;
            }

            if (fin.FinanzierungArt == BT_ST_Finanzierungsform.AG_Beitrag100)
            {
                return 100.0M;
            }
            if (fin.FinanzierungArt == BT_ST_Finanzierungsform.AN_Beitrag100)
            {
                return 0.0M;
            }

            if (fin.VorgabeMischfinanzierung == null)
            {
                return 0.0M;
            }

            if (fin.VorgabeMischfinanzierung.Prozentsatz.HasValue)
            {
                return fin.VorgabeMischfinanzierung.Prozentsatz.Value;
            }
            if (fin.VorgabeMischfinanzierung.Betrag.HasValue)
            {
                return fin.VorgabeMischfinanzierung.Betrag.Value;
            }

            return 0.0M;
        }

        /// <summary>
        /// Employee share: for a percentage preset it is the complement, so an employer share of 30
        /// gives 70. A euro preset gives 0, because no complement is computed for amounts.
        /// </summary>
        private decimal GetAnAnteil(int fnum)
        {
            if (TAA == null || TAA.Finanzierung == null || TAA.Finanzierung.Count < fnum)
            {
                return 0.0M;
            }

            BT_Finanzierung fin = TAA.Finanzierung[fnum - 1];
            if (fin == null)
            {
                return 0.0M;
            }

            if (fin.FinanzierungArt == BT_ST_Finanzierungsform.AG_Beitrag100)
            {
                return 0.0M;
            }
            if (fin.FinanzierungArt == BT_ST_Finanzierungsform.AN_Beitrag100)
            {
                return 100.0M;
            }
            if (fin.VorgabeMischfinanzierung == null)
            {
                return 0.0M;
            }

            if (fin.VorgabeMischfinanzierung.Prozentsatz.HasValue)
            {
                return 100.0M - fin.VorgabeMischfinanzierung.Prozentsatz.Value;
            }

            return 0.0M;
        }

        /// <summary>
        /// Writes the value into whichever field the preset already holds, percentage or amount, so
        /// the unit chosen through SetFinanzierungEinheit is kept. Entries that are not
        /// mixed-financed are left unchanged.
        /// </summary>
        private void SetAgAnteil(int fnum, decimal value)
        {
            if (TAA == null || TAA.Finanzierung == null || TAA.Finanzierung.Count < fnum)
            {
                return;
            }

            BT_Finanzierung fin = TAA.Finanzierung[fnum - 1];
            if (fin == null)
            {
                return;
            }

            if (fin.FinanzierungArt != BT_ST_Finanzierungsform.Mischfinanziert)
            {
                return;
            }

            if (fin.VorgabeMischfinanzierung.Prozentsatz.HasValue)
            {
                fin.VorgabeMischfinanzierung.Prozentsatz = value;
            }
            if (fin.VorgabeMischfinanzierung.Betrag.HasValue)
            {
                fin.VorgabeMischfinanzierung.Betrag = value;
            }
        }

        /// <summary>
        /// Stores the employee share as its employer complement, so a value of 70 becomes an
        /// employer share of 30 through SetAgAnteil. For a non-mixed entry, SetAgAnteil returns
        /// without a change. For a euro preset, nothing is written.
        /// </summary>
        private void SetAnAnteil(int fnum, decimal value)
        {
            if (TAA == null || TAA.Finanzierung == null || TAA.Finanzierung.Count < fnum)
            {
                return;
            }

            BT_Finanzierung fin = TAA.Finanzierung[fnum - 1];
            if (fin == null)
            {
                return;
            }

            if (fin.FinanzierungArt != BT_ST_Finanzierungsform.Mischfinanziert)
            {
                SetAgAnteil(fnum, 100.0M - value);
                return;
            }

            if (fin.VorgabeMischfinanzierung.Prozentsatz.HasValue)
            {
                SetAgAnteil(fnum, 100.0M - value);
            }
        }

        /// <summary>
        /// Suggests a form for a new entry: AG_Beitrag100 while no entry uses it, then
        /// AN_Beitrag100, and Mischfinanziert once both are used. TAA and its list must be set
        /// here, because they are not checked for null.
        /// </summary>
        private BT_ST_Finanzierungsform GetFinanzierungsFormVorschlag()
        {
            List<BT_ST_Finanzierungsform> myFormen = new List<BT_ST_Finanzierungsform>();
            myFormen.Add(BT_ST_Finanzierungsform.AG_Beitrag100); // AG-Beitrag100
            myFormen.Add(BT_ST_Finanzierungsform.AN_Beitrag100); // AN-Beitrag100
            foreach (BT_ST_Finanzierungsform art in myFormen)
            {
                List<BT_Finanzierung> fins = TAA.Finanzierung.Where(item => item.FinanzierungArt == art).ToList();
                if (fins.Count == 0)
                {
                    return art;
                }
            }
            return BT_ST_Finanzierungsform.Mischfinanziert; // = 2
        }

        /// <summary>
        /// Links the named tariff to entry fnum by copying that entry's ID into the matching tariff
        /// of every health product in all sales products. It runs only when
        /// HatWeitereFinanzierung(fnum) holds.
        /// </summary>
        private void SetFinanzierungId4Tarif(string tarifname, int fnum)
        {
            if (!HatWeitereFinanzierung(fnum))
            {
                return;
            }

            string fid = TAA.Finanzierung[fnum-1].FinanzierungID;

            foreach(BT_KrankenProdukt kp in Verkaufsproduktlist.SelectMany(vkp => vkp.Produkt.OfType<BT_KrankenProdukt>()))
            {
                BT_Tarif tarif = kp.HoleTarif(tarifname);
                if (tarif == null)
                {
                    continue;
                }
                tarif.FinanzierungID = fid;
            }
        }

        /// <summary>
        /// First collects the tariffs of one health product that are bound to fid, then removes
        /// them. This keeps the product's list from changing while it is being enumerated. Each
        /// removal calls SetzeOderLoescheTarifAlleKrankenProdukte with the TarifID and false.
        /// </summary>
        private void LoescheTarifeUeberFinanzierungsId(string fid)
        {
            BT_KrankenProdukt kp = HoleEinKrankenProdukt();
            List<BT_Elementarprodukt> remove = new List<BT_Elementarprodukt>();
            foreach(BT_Tarif tarif in kp.Elementarprodukt)
            {
                if (tarif.FinanzierungID == fid)
                {
                    remove.Add(tarif);
                }
            }
            foreach(BT_Tarif tarif in remove.Cast<BT_Tarif>())
            {
                SetzeOderLoescheTarifAlleKrankenProdukte(tarif.TarifID, false);
            }
        }

        /// <summary>
        /// Resolves the entry number to its ID, then deletes the tariffs by that ID.
        /// </summary>
        private void LoescheTarifeUeberFinanzierungNum(int fnum)
        {
            string fid = GetFinanzierungId(fnum);
            LoescheTarifeUeberFinanzierungsId(fid);
        }

        /// <summary>
        /// Prüft ob vor der aktuellen Finanzierung bereits die angegebene Finanzierungsform vorhanden ist.
        /// </summary>
        private bool HatBereits(int aktFinanzNum, BT_ST_Finanzierungsform finanzierungsForm)
        {
            // Scans only the entries before aktFinanzNum (indices 0 to aktFinanzNum-2), so entry 3
            // checks entries 1 and 2. A number past the count returns false.
            if (TAA == null || TAA.Finanzierung == null || TAA.Finanzierung.Count < aktFinanzNum)
            {
                return false;
            }

            for (int i = 0; i < aktFinanzNum-1; i++)
            {
                if (TAA.Finanzierung[i].FinanzierungArt == finanzierungsForm)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region GetWertFirma

        /// <summary>
        /// Maps a form field key to a value. Unknown keys, and keys whose data is missing, return
        /// null.
        /// </summary>
        public object GetWertFirma(BT_ErfassungsfeldInfo efi)
        {
            // An "EAG-" key carries an age. For example, "EAG-35" returns the head count of the
            // first person group whose AlterAb..AlterBis range includes 35. An unparsable age, or
            // no matching group, gives 0.
            if (efi.Schluessel.StartsWith("EAG-"))
            {
                int alter;
                if (!int.TryParse(efi.Schluessel.Replace("EAG-", ""), out alter))
                {
                    return 0;
                }

                BT_Personengruppe pg = TAA.Personengruppen.FirstOrDefault(gruppe => gruppe.AlterAb <= alter && gruppe.AlterBis >= alter);

                return pg != null ? pg.AnzahlPersonen : 0;
            }

            switch (efi.Schluessel)
            {
                #region 1. Versicherungsnehmer

                case "NameFirma":
                    return _firma.Name;
                case "Strasse":
                    // Only the company's first address is used. Without any address, the case
                    // breaks and the method returns null.
                    BT_Partneranschrift na = _firma.Anschrift.FirstOrDefault();

                    if (na != null)
                    {
                        return na.Strasse;
                    }
                    break;
                case "Hausnummer":
                    BT_Partneranschrift na1 = _firma.Anschrift.FirstOrDefault();

                    if (na1 != null)
                    {
                        return na1.Hausnummer;
                    }
                    break;
                case "ArbeitgeberAnsprechpartner":
                    return TAA.GetAnsprechpartnerName(_firma.PartnerID);
                case "FunktionDesAnsprechpartners":
                    // Without a contact person the result is an empty string. Otherwise the
                    // function is looked up in TAA by the company's PartnerID.
                    if (Ansprechpartner == null)
                    {
                        return "";
                    }

                    return TAA.GetAnsprechpartnerFunktion(_firma.PartnerID);
                case "ZeileTelefontypnummer1":
                    BT_Person authToCallMe = Ansprechpartner;

                    if (authToCallMe == null)
                    {
                        return "";
                    }
                    // Returns, as text, the type ID of the contact person's phone connection at
                    // index 0.
                    BT_Kommunikationsverbindung kav = BT_BasisOF.GetTelefonKommunikationsverbindung(authToCallMe, 0);

                    if (kav != null)
                    {
                        return kav.ArtID.ToString();
                    }
                    break;
                case "Telefon":
                    BT_Person ap = Ansprechpartner;

                    if (ap == null)
                    {
                        return "";
                    }

                    // The parent field chooses the number: under ZeileTelefontypnummer1 the first
                    // one, under ZeileTelefontypnummer2 the second one. Without a parent, or under
                    // any other parent, the general Telefon() value is used.
                    if (efi.ElternInfo == null)
                    {
                        return ap.Telefon();
                    }

                    if (efi.ElternInfo.Schluessel == "ZeileTelefontypnummer1")
                    {
                        return ap.Telefon1();
                    }
                    if (efi.ElternInfo.Schluessel == "ZeileTelefontypnummer2")
                    {
                        return ap.Telefon2();
                    }

                    return ap.Telefon();
                case "EMail":
                    BT_Person apmail = Ansprechpartner;
                    if (apmail == null)
                    {
                        return "";
                    }

                    // An empty address breaks to null, while a missing contact person returns an
                    // empty string.
                    string mail = apmail.EMail();
                    if (!string.IsNullOrEmpty(mail))
                    {
                        return mail;
                    }
                    break;
                case "Homepage":
                    BT_Person appage = Ansprechpartner;
                    if (appage == null)
                    {
                        return "";
                    }

                    string page = appage.Homepage();
                    if (!string.IsNullOrEmpty(page))
                    {
                        return page;
                    }
                    break;
                #endregion

                #region 2. Beschäftigtenstruktur des Betriebes

                case "BrancheOberbegriff":
                    if (Branche == null)
                    {
                        return null;
                    }
                    // Returns the top-level term that ErmittleOberbegriff derives from the text of
                    // Branche.Wert. When no branch is set, the result is null.
                    return BT_BasisOF.ErmittleOberbegriff(Branche.Wert.ToString());
                case "BrancheSpeziell":
                    if (SpezielleBranche == null)
                    {
                        return null;
                    }
                    return SpezielleBranche.Wert.ToString();
                case "BrancheSonstige":
                    return SonstigeBranche;

                #endregion

                #region 3. Geänderte Betriebsangabe

                case "HatMiniJobber":
                    return HatMiniJobber;

                #endregion

                #region 4. Beitragsberechnung

                case "Beitragsberechnung":
                    return Beitragsberechnung;

                    #endregion
            }

            // Reached by unknown keys and by the cases above that break when their data is
            // missing.
            return null;
        }
        #endregion

        #endregion
        #endregion
    }
}
