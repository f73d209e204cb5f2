/*
 * Copies values entered in a form's nested field info tree into the customer's existing contracts
 * for five groups: sick pay, occupational disability (BU), pension and death ("Blatt 11"),
 * long-term care and risk insurance. Each SetWert method walks the expander's child groups. It
 * finds the contract whose NummerImVersicherungscheck matches the group's index and sends each
 * attribute to a type-specific or shared handler. A "yes" on a flag field adds a new, numbered
 * contract to AnalysePartnerDatenKunde.BestehenderVertrag. Groups flagged for deletion are
 * gathered and deleted only after the walk. The interface region forwards four explicit interface
 * members to the base class.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.VersorgungBasis;

namespace SYRIVO.Net.BL.AnalyseOF
{
    /// <summary>
    /// Implementierung der Anpassungen für die Oberflächenstreuerung
    /// </summary>
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {

          #region "SetWert(efiExpander)"

          /// <summary>
          /// Aktuelle Krankentagegeld-Verträge
          /// </summary>
          /// <param name="efiExpander"></param>
          private void SetWertEfiKrankentagegeld(BT_ErfassungsfeldInfo efiExpander)
          {
              // Created once for all groups. Each group overwrites its Vertrag and Person, so the
              // default branch always receives the contract and person of the group being
              // processed.
              BT_Analyseparameter analyseparameter= new BT_Analyseparameter();
              List<BT_PkvVertrag> pkvVerträge = new List<BT_PkvVertrag>();
              BT_PkvVertrag vertrag = null;
              BT_Person person = null;
              // Pending deletions; filled during the walk and run afterwards against Daten.
              List<BT_VertragVerwaltung> vertragVerwaltungen = new List<BT_VertragVerwaltung>();
              foreach (BT_ErfassungsfeldInfo efiBedarfGrp in efiExpander.KindInfos)
              {
                  // The group key is the group prefix followed by a number. Cutting off the
                  // prefix's length leaves only the number text, so a key ending in 2 gives sIndex
                  // "2" and idx 2.
                  string sIndex = efiBedarfGrp.Schluessel.Substring(BT_AnalyseEfiSchluessel.GruppePkvAlleLeistungen.Length);
                  int idx = 0;
                  // If the rest is not an integer, the whole group is skipped, including its
                  // attributes and its deletion flag.
                  if (int.TryParse(sIndex, out idx))
                  {
                      // Yields null when no sick pay contract carries this number; the attributes
                      // below are then handled with a null contract.
                      vertrag = GetKrankentagegeldVersicherung().FirstOrDefault(x => (x.NummerImVersicherungscheck == idx));
                      person = GetVersichertePersonVersicherungscheck(vertrag);
                      analyseparameter.Vertrag = vertrag;
                      analyseparameter.Person = person;
                      // A deletion is only recorded when a contract was found. The group's
                      // attributes are still processed even when it is marked for deletion.
                      if (efiBedarfGrp.IstDatenLoeschen() && vertrag != null)
                          vertragVerwaltungen.Add(new BT_VertragVerwaltung(person, vertrag, false));
                      foreach (BT_ErfassungsfeldInfo efiVertragsAttribut in efiBedarfGrp.KindInfos)
                      {
                          string schlüssel = efiVertragsAttribut.Schluessel;
                          switch (schlüssel)
                          {
                              case BT_AnalyseEfiSchluessel.VersichertePerson:
                                  // The entered text is passed on together with the group's
                                  // current person and contract.
                                  VerschiebenBestehenderVertrag(efiVertragsAttribut.WertText(), person, vertrag);
                                  break;
                              case BT_AnalyseEfiSchluessel.VertragVorhanden:
                              case BT_AnalyseEfiSchluessel.WeitereEingabe:
                                  // Only a value of exactly true creates a contract; any other
                                  // value leaves the data unchanged.
                                  if (efiVertragsAttribut.WertBool() == true)
                                  {
                                      // The contract is marked as sick pay twice: by its ArtID and
                                      // by a single tariff entry in a freshly assigned Tarifart
                                      // list.
                                      BT_PkvVertrag neuerVertrag = new BT_PkvVertrag() { ArtID = BT_ST_KVVersicherungart.Krankentagegeld };
                                      neuerVertrag.Tarifart = new SYRIVO.Net.DM.Basis.BT_List<BT_KVTarifart>()
                                  {
                                      new BT_KVTarifart(){ArtID = BT_ST_KVZusatzProduktattribut.Krankentagegeld}
                                  };
                                      // The number is taken from the sick pay contracts before the
                                      // new one is added. Later walks find the new contract by
                                      // this number through the group index.
                                      neuerVertrag.NummerImVersicherungscheck = BT_VertragVerwaltung.BestimmeNaechsteNummerImVersicherungscheck(GetKrankentagegeldVersicherung());
                                      // Storing it in the customer's list of existing contracts is
                                      // what makes it part of the data; no group field is bound to
                                      // it yet.
                                      AnalysePartnerDatenKunde.BestehenderVertrag.Add(neuerVertrag);
                                      // Both parent levels are checked before reading the key. The
                                      // key two levels above the attribute goes to
                                      // AddAufzuklappenderExpander.
                                      if (efiVertragsAttribut.ElternInfo != null && efiVertragsAttribut.ElternInfo.ElternInfo != null)
                                          AddAufzuklappenderExpander(efiVertragsAttribut.ElternInfo.ElternInfo.Schluessel);
                                  }
                                  break;
                              default:
                                  // Every other key goes to the generic setter with the shared
                                  // parameter object holding this group's contract and person.
                                  SetWertBestehenderVertragObj(efiVertragsAttribut, analyseparameter);
                                  break;
                          }
                      }
                  }
              }
              // Deletion runs only after every group has been processed, so the attribute loop
              // never works on a contract that is already removed. Every group marked for
              // deletion is collected here and deleted in turn.
              foreach (BT_VertragVerwaltung vertragVerwaltung in vertragVerwaltungen)
                  vertragVerwaltung.LoescheVertag(Daten);
          }

        /// <summary>
        /// BU-Verträge
        /// </summary>
        /// <param name="efiExpander"></param>
        private void SetWertBuVertraege(BT_ErfassungsfeldInfo efiExpander)
        {
            // Same walk as for sick pay, but the attribute handling lives in
            // SetWertVertragsattributBu.
            BT_BuVertrag vertrag;
            BT_Person person;
            List<BT_VertragVerwaltung> vertragVerwaltungen = new List<BT_VertragVerwaltung>();

            foreach (BT_ErfassungsfeldInfo efiBedarfGrp in efiExpander.KindInfos)
            {

                int idx = 0;
                // The index comes from GetSchluesselIndex with the BU group prefix. There is no
                // parse guard here, so every group is processed.
                idx = GetSchluesselIndex(efiBedarfGrp, BT_AnalyseEfiSchluessel.BedarfGruppeBU);
                // Only BU contracts from GetBuVertraegeNvc are searched, so numbers only need to
                // be unique within that list.
                vertrag = GetBuVertraegeNvc().FirstOrDefault(x => (x.NummerImVersicherungscheck == idx));
                person = GetVersichertePersonVersicherungscheck(vertrag);
                // As above, deletion is recorded only for a group with an existing contract.
                if (efiBedarfGrp.IstDatenLoeschen() && vertrag != null)
                    vertragVerwaltungen.Add(new BT_VertragVerwaltung(person, vertrag, false));
                foreach (BT_ErfassungsfeldInfo efiVertragsAttribut in efiBedarfGrp.KindInfos)
                {
                    // idx is passed through so the shared handler can find the matching pension or
                    // death contract with the same number.
                    SetWertVertragsattributBu(person, vertrag, efiVertragsAttribut, idx);
                }
            }
            // As in the sick pay method, deletion is deferred until all groups are done, and every
            // group marked for deletion is deleted.
            foreach (BT_VertragVerwaltung vertragVerwaltung in vertragVerwaltungen)
                vertragVerwaltung.LoescheVertag(Daten);
        }

        private void SetWertVertragsattributBu(BT_Person person, BT_LebenVertrag vertrag, BT_ErfassungsfeldInfo efiVertragsAttribut, int idx)
        {
            // Both flag keys are handled here, so only the remaining keys of a BU group reach
            // SetWertVertragsattribut, which receives a null versorgungsart.
            if (efiVertragsAttribut.Schluessel == BT_AnalyseEfiSchluessel.WeitereEingabe || efiVertragsAttribut.Schluessel == BT_AnalyseEfiSchluessel.VertragVorhanden)
            {
                if (efiVertragsAttribut.WertBool() == true)
                {
                    // A new BU contract gets the Y65_Risikoversicherung product attribute and one
                    // benefit component of kind Berufsunfaehigkeit.
                    BT_BuVertrag neuerVertrag = new BT_BuVertrag();
                    // Es ist bestätigt worden, dass bei neuen Verträgen auch das Produktflag automatisch gesetzt werden soll
                    neuerVertrag.Produktattribut.Add(BT_ST_Produktattribut.Y65_Risikoversicherung);
                    BT_Leistungsbaustein neueLeistung = new BT_Leistungsbaustein
                    {
                        ArtID = BT_ST_Versorgungsart.Berufsunfaehigkeit
                    };
                    neuerVertrag.Leistung.Add(neueLeistung);
                    // Numbered after the existing BU contracts, then stored with the customer's
                    // contracts. The expander key two levels up is passed on as in the other
                    // handlers.
                    neuerVertrag.NummerImVersicherungscheck = BT_VertragVerwaltung.BestimmeNaechsteNummerImVersicherungscheck(GetBuVertraegeNvc());
                    AnalysePartnerDatenKunde.BestehenderVertrag.Add(neuerVertrag);
                    if (efiVertragsAttribut.ElternInfo != null && efiVertragsAttribut.ElternInfo.ElternInfo != null)
                        AddAufzuklappenderExpander(efiVertragsAttribut.ElternInfo.ElternInfo.Schluessel);
                }
            }
            else
                SetWertVertragsattribut(person, vertrag, efiVertragsAttribut, null, idx);
        }






        /// <summary>
        /// SetWert von Blatt 11 Bedarfsrechner
        /// </summary>
        /// <param name="efiExpander"></param>
        /// <param name="versorgungsart"></param>
        private void SetWertBlatt11Versorgungsart(BT_ErfassungsfeldInfo efiExpander, BT_ST_Versorgungsart? versorgungsart)
        {
            // Pension and death groups of "Blatt 11"; the kind passed in selects both the group
            // prefix and the contract list.
            List<BT_LebenVertrag> lebensVerträge = new List<BT_LebenVertrag>();
            BT_LebenVertrag vertrag = null;
            BT_Person person = null;
            List<BT_VertragVerwaltung> vertragVerwaltungen = new List<BT_VertragVerwaltung>();
            foreach (BT_ErfassungsfeldInfo efiBedarfGrp in efiExpander.KindInfos)
            {
                int idx = 0;
                // Berufsunfaehigkeit uses the BU prefix and Alter the pension prefix. Any other
                // kind, or null, leaves idx at 0, so only a contract numbered 0 can match.
                if (versorgungsart == BT_ST_Versorgungsart.Berufsunfaehigkeit)
                    idx = GetSchluesselIndex(efiBedarfGrp, BT_AnalyseEfiSchluessel.BedarfGruppeBU);
                else if (versorgungsart == BT_ST_Versorgungsart.Alter)
                    idx = GetSchluesselIndex(efiBedarfGrp, BT_AnalyseEfiSchluessel.BedarfGruppeAlter);
                // The lookup is limited to GetVertraege(versorgungsart), so a pension group never
                // picks up a contract of another kind with the same number.
                vertrag = GetVertraege(versorgungsart).FirstOrDefault(x => (x.NummerImVersicherungscheck == idx));
                person = GetVersichertePersonVersicherungscheck(vertrag);
                // Deletion is recorded for existing contracts only and carried out after the loop.
                if (efiBedarfGrp.IstDatenLoeschen() && vertrag != null)
                    vertragVerwaltungen.Add(new BT_VertragVerwaltung(person, vertrag, false));
                foreach (BT_ErfassungsfeldInfo efiVertragsAttribut in efiBedarfGrp.KindInfos)
                {
                    // The kind is passed on, so new contracts created from these groups get a
                    // benefit component of that kind.
                    SetWertVertragsattribut(person, vertrag, efiVertragsAttribut, versorgungsart,idx);
                }
            }
            // Deferred deletion of every group marked for deletion.
            foreach (BT_VertragVerwaltung vertragVerwaltung in vertragVerwaltungen)
                vertragVerwaltung.LoescheVertag(Daten);
        }

        /// <summary>
        /// Daten zu Pflegeversicherung
        /// </summary>
        /// <param name="efiExpander"></param>
        private void SetWertPflegeversicherung(BT_ErfassungsfeldInfo efiExpander)
        {
            List<BT_PkvVertrag> pkvVerträge = new List<BT_PkvVertrag>();
            BT_PkvVertrag vertrag = null;
            BT_Person person = null;
            List<BT_VertragVerwaltung> vertragVerwaltungen = new List<BT_VertragVerwaltung>();
            foreach (BT_ErfassungsfeldInfo efiBedarfGrp in efiExpander.KindInfos)
            {
                // Same prefix cutting as for sick pay, here with the care insurance group prefix.
                string sIndex = efiBedarfGrp.Schluessel.Substring(BT_AnalyseEfiSchluessel.GruppePflegeversicherung.Length);
                int idx = 0;
                // Groups whose key does not end in an integer are skipped entirely.
                if (int.TryParse(sIndex, out idx))
                {
                    // Where followed by FirstOrDefault returns the first care contract with this
                    // number, or null.
                    vertrag = GetAllePflegeVertraege().Where(x => (x.NummerImVersicherungscheck == idx)).FirstOrDefault();
                    person = GetVersichertePersonVersicherungscheck(vertrag);
                    // Only groups with a found contract are queued for deletion.
                    if (efiBedarfGrp.IstDatenLoeschen() && vertrag != null)
                        vertragVerwaltungen.Add(new BT_VertragVerwaltung(person, vertrag, false));
                    foreach (BT_ErfassungsfeldInfo efiVertragsAttribut in efiBedarfGrp.KindInfos)
                    {
                        string schlüssel = efiVertragsAttribut.Schluessel;
                        switch (schlüssel)
                        {
                            case BT_AnalyseEfiSchluessel.VersichertePerson:
                                VerschiebenBestehenderVertrag(efiVertragsAttribut.WertText(), person, vertrag);
                                break;
                            case BT_AnalyseEfiSchluessel.WeitereEingabe:
                            case BT_AnalyseEfiSchluessel.VertragVorhanden:
                                if (efiVertragsAttribut.WertBool() == true)
                                {
                                    // A new care contract is typed by ArtID and by one tariff.
                                    // Unlike the sick pay case, the tariff is added to the list
                                    // the new contract already holds.
                                    BT_PkvVertrag neuerVertrag = new BT_PkvVertrag();
                                    neuerVertrag.ArtID = BT_ST_KVVersicherungart.Pflegeversicherung;
                                    BT_KVTarifart tarif = new BT_KVTarifart()
                                    {
                                        ArtID = BT_ST_KVZusatzProduktattribut.PFLEGE_PFLEGERENTE_EIGENST_PERSONAL
                                    };
                                    neuerVertrag.Tarifart.Add(tarif);

                                    // Numbered after all care contracts before it is added to the
                                    // customer's contracts.
                                    neuerVertrag.NummerImVersicherungscheck = BT_VertragVerwaltung.BestimmeNaechsteNummerImVersicherungscheck(GetAllePflegeVertraege());
                                    AnalysePartnerDatenKunde.BestehenderVertrag.Add(neuerVertrag);
                                    if (efiVertragsAttribut.ElternInfo != null && efiVertragsAttribut.ElternInfo.ElternInfo != null)
                                        AddAufzuklappenderExpander(efiVertragsAttribut.ElternInfo.ElternInfo.Schluessel);
                                }
                                break;
                            default:
                                // Here a fresh parameter object is built for each attribute,
                                // carrying this group's person and contract.
                                BT_Analyseparameter analyseparameter = new BT_Analyseparameter() { Person = person, Vertrag = vertrag };
                                SetWertBestehenderVertragObj(efiVertragsAttribut, analyseparameter);
                                break;
                        }
                    }                    
                }
            }
            // Deletion waits until all groups are processed; then every marked group is
            // deleted.
            foreach (BT_VertragVerwaltung vertragVerwaltung in vertragVerwaltungen)
                vertragVerwaltung.LoescheVertag(Daten);
        }


        /// <summary>
        /// Verarbeitung von Daten eines Vertrages
        /// </summary>
        /// <param name="person"></param>
        /// <param name="vertrag"></param>
        /// <param name="efiVertragsAttribut"></param>
        /// <param name="versorgungsart"></param>
        /// <param name="idx"></param>
        private void SetWertVertragsattribut(BT_Person person, BT_BestehenderVertrag vertrag, BT_ErfassungsfeldInfo efiVertragsAttribut, BT_ST_Versorgungsart? versorgungsart, int idx)
        {
            // Shared handler for pension, death, BU and risk attributes. The BU and risk wrappers
            // call it with versorgungsart null; idx is the group's contract number.
            string schlüssel = efiVertragsAttribut.Schluessel;
            switch (schlüssel)
            {
                case BT_AnalyseEfiSchluessel.VersichertePerson:
                    // The entered text is passed on with the given person and contract.
                    VerschiebenBestehenderVertrag(efiVertragsAttribut.WertText(), person, vertrag);
                    break;
                // VorsorgeImAlter creates a contract just like WeitereEingabe; neither key has a
                // separate effect.
                case BT_AnalyseEfiSchluessel.VorsorgeImAlter:
                case BT_AnalyseEfiSchluessel.WeitereEingabe:
                    if (efiVertragsAttribut.WertBool() == true)
                    {
                        // The new life contract gets the Y65 attribute and one benefit component
                        // whose kind is the caller's versorgungsart. From the BU and risk wrappers
                        // that value is null.
                        BT_LebenVertrag neuerVertrag = new BT_LebenVertrag();
                        neuerVertrag.Produktattribut.Add(BT_ST_Produktattribut.Y65_Risikoversicherung);
                        BT_Leistungsbaustein neueLeistung = new BT_Leistungsbaustein
                        {
                            ArtID = versorgungsart
                        };
                        neuerVertrag.Leistung.Add(neueLeistung);
                        // The number is taken from GetVertraege for the same kind, so it follows
                        // the numbers already used in that list.
                        neuerVertrag.NummerImVersicherungscheck = BT_VertragVerwaltung.BestimmeNaechsteNummerImVersicherungscheck(GetVertraege(versorgungsart));
                        AnalysePartnerDatenKunde.BestehenderVertrag.Add(neuerVertrag);
                        if (efiVertragsAttribut.ElternInfo != null && efiVertragsAttribut.ElternInfo.ElternInfo != null)
                            AddAufzuklappenderExpander(efiVertragsAttribut.ElternInfo.ElternInfo.Schluessel);
                    }
                    break;
                case BT_AnalyseEfiSchluessel.VertragTodWert:
                    // Writing the death benefit first fills the death (Tod) payout on this contract
                    // before the end date is copied over.
                    BT_AuszahlungInfo.FuelleBipro(BT_AnalyseEfiSchluessel.Kapital, BT_ST_Versorgungsart.Tod, vertrag);
                    // Pension and death contracts of one group share a number. With idx 3, the
                    // pension contract numbered 3 is looked up so its end date can be reused.
                    BT_LebenVertrag vertragAlter = GetVertraege(BT_ST_Versorgungsart.Alter).Where(x => (x.NummerImVersicherungscheck == idx)).FirstOrDefault();
                    if (vertragAlter != null)
                    {
                        // Only a benefit component of kind Alter supplies the date. Without such a
                        // contract or component, the death date stays as it was.
                        BT_Leistungsbaustein leistungAlter = vertragAlter.Leistung.FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.Alter);
                        if (leistungAlter != null)
                            vertrag.SetLeistungTermin(BT_ST_Versorgungsart.Tod, leistungAlter.Termin_DateTime);
                    }
                    // After the payout and date are set, the entered value itself is stored
                    // through the generic setter.
                    BT_Analyseparameter analyseparameter = new BT_Analyseparameter() { Person = person, Vertrag = vertrag };
                    SetWertBestehenderVertragObj(efiVertragsAttribut, analyseparameter);
                    break;

                case BT_AnalyseEfiSchluessel.VertragAlterEnde:
                    // The pension end date is set on this contract's Alter benefit first.
                    vertrag.SetLeistungTermin(BT_ST_Versorgungsart.Alter, efiVertragsAttribut.WertDatum());
                    // The same date is copied to the death contract with the same number, so with
                    // idx 3 both contracts numbered 3 end on the entered date. Together with the
                    // VertragTodWert case, this keeps the pair's dates equal.
                    BT_LebenVertrag vertragRisiko = GetVertraege(BT_ST_Versorgungsart.Tod).Where(x => (x.NummerImVersicherungscheck == idx)).FirstOrDefault();
                    if (vertragRisiko != null)
                        vertragRisiko.SetLeistungTermin(BT_ST_Versorgungsart.Tod, efiVertragsAttribut.WertDatum());
                    break;
                default:
                    // Any other key goes to the generic setter with the given person and contract.
                    BT_Analyseparameter analyseparameterDefault = new BT_Analyseparameter() { Person = person, Vertrag = vertrag };
                    SetWertBestehenderVertragObj(efiVertragsAttribut, analyseparameterDefault);
                    break;
            }
        }

        /// <summary>
        /// Risikoversicherungen
        /// </summary>
        /// <param name="efiExpander"></param>
        private void SetWertRisikoversicherung(BT_ErfassungsfeldInfo efiExpander)
        {
            // Risk insurance groups follow the BU pattern, with their own prefix and contract
            // list.
            BT_RisikoVertrag vertrag;
            BT_Person person;
            List<BT_VertragVerwaltung> vertragVerwaltungen = new List<BT_VertragVerwaltung>();

            foreach (BT_ErfassungsfeldInfo efiBedarfGrp in efiExpander.KindInfos)
            {
                int idx = 0;
                // The index comes from GetSchluesselIndex with the risk group prefix, without a
                // parse guard.
                idx = GetSchluesselIndex(efiBedarfGrp, BT_AnalyseEfiSchluessel.GruppeRisikoversicherung);

                // The contract is looked up among all risk contracts by the group's number. A
                // group marked for deletion is only queued when this finds a contract.
                vertrag = GetAlleRisikovertraege().FirstOrDefault(x => (x.NummerImVersicherungscheck == idx));
                person = GetVersichertePersonVersicherungscheck(vertrag);
                if (efiBedarfGrp.IstDatenLoeschen() && vertrag != null)
                    vertragVerwaltungen.Add(new BT_VertragVerwaltung(person, vertrag, false));
                foreach (BT_ErfassungsfeldInfo efiVertragsAttribut in efiBedarfGrp.KindInfos)
                {
                    // idx lets the shared handler match pension and death contracts by number.
                    SetWertVertragsattributRisiko(person, vertrag, efiVertragsAttribut, idx);
                }
            }
            // Deferred deletion of every group marked for deletion.
            foreach (BT_VertragVerwaltung vertragVerwaltung in vertragVerwaltungen)
                vertragVerwaltung.LoescheVertag(Daten);
        }

        private void SetWertVertragsattributRisiko(BT_Person person, BT_LebenVertrag vertrag, BT_ErfassungsfeldInfo efiVertragsAttribut,int idx)
        {
            // The flag keys are handled here. Other keys go to the shared handler with a null
            // versorgungsart.
            if (efiVertragsAttribut.Schluessel == BT_AnalyseEfiSchluessel.WeitereEingabe || efiVertragsAttribut.Schluessel == BT_AnalyseEfiSchluessel.VertragVorhanden)
            {
                if (efiVertragsAttribut.WertBool() == true)
                {
                    // A new risk contract gets the Y65 attribute and one benefit component of kind
                    // Tod.
                    BT_RisikoVertrag neuerVertrag = new BT_RisikoVertrag();
                    neuerVertrag.Produktattribut.Add(BT_ST_Produktattribut.Y65_Risikoversicherung);
                    BT_Leistungsbaustein neueLeistung = new BT_Leistungsbaustein
                    {
                        ArtID = BT_ST_Versorgungsart.Tod
                    };
                    neuerVertrag.Leistung.Add(neueLeistung);
                    // Numbered after all risk contracts, then added to the customer's contracts.
                    // The expander key two levels up is passed to AddAufzuklappenderExpander.
                    neuerVertrag.NummerImVersicherungscheck = BT_VertragVerwaltung.BestimmeNaechsteNummerImVersicherungscheck(GetAlleRisikovertraege());
                    AnalysePartnerDatenKunde.BestehenderVertrag.Add(neuerVertrag);
                    if (efiVertragsAttribut.ElternInfo != null && efiVertragsAttribut.ElternInfo.ElternInfo != null)
                        AddAufzuklappenderExpander(efiVertragsAttribut.ElternInfo.ElternInfo.Schluessel);
                }
            }
            else
                SetWertVertragsattribut(person, vertrag, efiVertragsAttribut, null, idx);
        }

        #endregion


        #region "Schnittstelle"


        /// <summary>
        /// Explicit interface implementation: only calls through an IBT_Oberflaechensteuerung
        /// reference land here, and they go straight to the base class method.
        /// </summary>
        void IBT_Oberflaechensteuerung.SetzeAnwendungsart(BT_ST_Herkunft _herkunft)
        {
            base.SetzeAnwendungsart(_herkunft);
        }

        /// <summary>
        /// Passes the nullable flag on unchanged, including null.
        /// </summary>
        void IBT_Oberflaechensteuerung.SetzeDirektlink(bool? _direktlink)
        {
            base.SetzeDirektlink(_direktlink);
        }

        /// <summary>
        /// Passes the nullable flag on unchanged to the base method.
        /// </summary>
        void IBT_Oberflaechensteuerung.SetzeCloudErgaenzung(bool? _cloudergaenzung)
        {
            base.SetzeCloudErgaenzung(_cloudergaenzung);
        }

        /// <summary>
        /// Returns whatever the base class reports as the download folder.
        /// </summary>
        string IBT_Oberflaechensteuerung.DownloadFolder()
        {
            return base.DownloadFolder();
        }

        
        #endregion
       
    }
}
