/*
 * Fills a field-info group with the boolean checkbox fields of the Beratungsbogen for one person's
 * health product. For each field it also records a pro or contra reason in the person's
 * recommendation data. The product is looked up by the person's PartnerID, and two general fields
 * come first. A Zusatzversicherung then adds one pre-ticked field per benefit it holds, while
 * other kinds get one field per topic whose default shows whether a matching tariff is held. A
 * waiver group of contra fields and a closing income-based field follow, each built as: create
 * from key, set text, set default, push reason, attach.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.KrankenOF
{
    /// <summary>
    /// Elementary Factory Item für alle produktspezifischen Eigenschaften für Krankenverträge.
    /// </summary>
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Fügt die Erfasungsfelder für den Beratungsbogen der Gruppe hinzu.
        /// </summary>
        public virtual void AddBeratungsbogenErfassungsfelder(BT_ErfassungsfeldInfo _gruppe, BT_Person _person)
        {
            // Only the person is checked here; _gruppe is handed on unchecked to every AddTo call
            // in the method.
            if (_person == null) { throw new ArgumentNullException("_person"); }

            // The lookup passes the person's PartnerID with null as second argument; when it
            // yields no product the method returns at once, so not even the two general fields
            // below are added and the group stays as it was.
            BT_KrankenProdukt _krankenprodukt = HoleKrankenProdukt(_person.PartnerID, null);
            if (_krankenprodukt == null) { return; }

            // The Empfohlene field is bound with the getter delegate only, while the Begruendung
            // field on the next line also receives SetWertBeratungObj; both are added for every
            // product kind once a product exists.
            BT_KrankenEfiFactory.EmpfohleneAbsicherungEfi.AddTo(_gruppe, _person, GetWertBeratungObj);
            BT_KrankenEfiFactory.BegruendungDerAbsicherungEfi.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
            

            // In this branch a field appears only for a benefit the product holds, and each such
            // field defaults to true; a missing benefit adds nothing. Only description updates are
            // made here, never SetGrundProEmpfehlungWertAktualisierung. All other kinds take the
            // else branch, which adds a field per topic whether or not the tariff is held and lets
            // the tariff decide the default.
            if (_krankenprodukt.IstZusatzversicherung() == true)
            {
                // Any one of TA, TF or TS is enough and still yields a single field; for example
                // HatTF true with the other two false adds exactly one Tagegeld field. The reason
                // key Krankenhaustagegeld is the same one the KHT block further down writes to.
                if (_krankenprodukt.HatTA() == true || _krankenprodukt.HatTF() == true || _krankenprodukt.HatTS() == true)
                {
                    // The factory returns a nullable-bool checkbox info whose Schluessel is the
                    // key passed in; that key is then reused for the text lookup.
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendungTagegeldPro");

                    // The text has to be set before the description update two lines below,
                    // because that call passes AnzeigeText on as the reason text.
                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    // Stores the display text as the description of the Krankenhaustagegeld pro
                    // reason for this person; the field's value itself is not pushed here.
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Krankenhaustagegeld, _erfInfoContra.AnzeigeText, _person);
                    // Every field in the method is bound to the same GetWertBeratungObj and
                    // SetWertBeratungObj pair, and is added to the group passed in by the caller.
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                // ZEP80 or ZR adds the Zahnarzt field; ZEP80 also triggers the Amalgam block next,
                // so a ZEP80 product gets both fields while a product with only ZR gets just this
                // one.
                if (_krankenprodukt.HatZEP80() == true || _krankenprodukt.HatZR() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendungZahnarztPro");

                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.ZahnarztKostenuebernahme, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                // Amalgam depends on ZEP80 alone, unlike the Zahnarzt field above, which ZR can
                // also trigger.
                if (_krankenprodukt.HatZEP80() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendungAmalgamPro");

                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Amalgam, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                // ZV adds only the Prophylaxe field here; it does not add the Zahnarzt field
                // above, although in the else branch ZV is one of the tariffs that tick the
                // Zahnarzt default.
                if (_krankenprodukt.HatZV() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendungZahnProphylaxePro");

                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.ZahneProphylaxe, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }

                // PEG appears both in this condition and in the AlternativeMethoden condition
                // further down, so a PEG product gets both the Brille field and the
                // AlternativeMethoden field.
                if (_krankenprodukt.HatSUH() == true || _krankenprodukt.HatPEG() == true)
                {
                    
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendungZuzahlungBrillePro");

                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.ZuzahlungBrille, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }

                // SUH adds two fields in one block, Laser and Hoergeraete, reusing one variable;
                // the first field is fully configured and attached before the variable is
                // reassigned to the second. With SUH the Brille field above is added as well,
                // giving three fields.
                if (_krankenprodukt.HatSUH() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendungZuzahlungLaserAugePro");

                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Zuzahlung_Lasern_Augen, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);

                    
                    _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendungZuzahlungHoergeraetePro");

                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.ZuzahlungHoergeraete, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }

                // VORS is the only tariff test for this field and reason.
                if (_krankenprodukt.HatVORS() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendungIndividuelljalveNexPro");

                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.IndividuelljalveNex, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                // AMED or PEG triggers the AlternativeMethoden field; a product holding both still
                // gets one field.
                if (_krankenprodukt.HatAMED() == true || _krankenprodukt.HatPEG() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendungAlternativeMethodenPro");

                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.AlternativeMethoden, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                // PTF or PTS adds the Pflegetagegeld field under the PflegeKrankenhausMeldung
                // reason; the same two tariffs later force the Pflege contra field to false for
                // Zusatz products.
                if (_krankenprodukt.HatPTF() == true || _krankenprodukt.HatPTS() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendungPflegetagegeldPro");

                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.PflegeKrankenhausMeldung, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                // KHT writes to the Krankenhaustagegeld reason as the TA/TF/TS block does; when
                // both apply, the description update for that reason runs twice and the KHT call
                // comes second.
                if (_krankenprodukt.HatKHT() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendungKHTPro");
                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Krankenhaustagegeld, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                // HatSG drives three separate blocks, AmbulanteOp here and Chefarzt and RoomingIn
                // below; the SG1 and SG2 room fields are added in between, so the fields are not
                // grouped by tariff.
                if (_krankenprodukt.HatSG() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendungAmbulanteOpPro");
                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.AmbulanteOps, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                // SG1 maps to the Ein_Zweibettzimmer reason, SG2 in the next block to
                // Zweibettzimmer; each tariff adds only its own room field.
                if (_krankenprodukt.HatSG1() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendung1Oder2BettZimmerPro");
                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Ein_Zweibettzimmer, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                if (_krankenprodukt.HatSG2() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendung2BettZimmerPro");
                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Zweibettzimmer, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                // Second of the three HatSG fields, recorded under Chefarztbehandlung.
                if (_krankenprodukt.HatSG() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendungChefarztPro");
                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Chefarztbehandlung, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                // Third HatSG field, recorded under RoomingIn.
                if (_krankenprodukt.HatSG() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendungRoomingInPro");
                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.RoomingIn, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                // For Zusatz products the Unfall pro reason comes from SZU or Inform; the else
                // branch fills the same BT_ST_GrundPro.Unfall reason from KH_Unfallkostentarif
                // instead.
                if (_krankenprodukt.HatSZU() == true || _krankenprodukt.HatInform() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendung2BettZimmerUnfallPro");
                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Unfall, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }

                // Inform adds three fields in sequence, Osteopathie, Sportmedizin and Ausland,
                // each with its own key and reason; together with the Unfall block above, an
                // Inform product yields four fields.
                if (_krankenprodukt.HatInform() == true )
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendungOsteopathiePhysikalischeLeistungen");

                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.OsteopathiePhysikalischeLeistungen, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);


                    // The variable is reassigned only after the previous field was attached.
                    _erfInfoContra =
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("SportmedizinischeUntersuchungenFitnessCheck");

                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Sportmedinizische_UntersuchungFitness, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);

                    // Last of the three Inform fields, recorded under
                    // Absicherung_Krankheiten_im_Ausland.
                    _erfInfoContra =
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("AbsicherungKrankheitAusland");

                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Absicherung_Krankheiten_im_Ausland, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);

               }

                
                if (_krankenprodukt.HatOPT() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendungOptionsrechtAufVollPro");
                     _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.OptionRechtVollversicherung, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                // NPV adds the Foerderpflege field; NPV also takes part in the Pflege contra test
                // near the end of the method.
                if (_krankenprodukt.HatNPV() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungZusatzBegruendungFoerderpflegePro");
                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    _erfInfoContra.StandardWert = true;
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Foerderpflege, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
            }
            else
            {
                // From here on each topic field is added regardless of tariffs and the tariff
                // check sets only the default. A false default also adds
                // BeratungAufZeileReduzieren and pushes the false value through
                // SetGrundProEmpfehlungWertAktualisierung, while a true default pushes no value.
                // Both cases push the description.
                if (_krankenprodukt.IstAuslandsreise() == true)
                {
                    
                    BT_ErfassungsfeldInfo<bool?> _erfInfoBeratung = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungAusland");

                    _erfInfoBeratung.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoBeratung.Schluessel);
                    // Either the adult or the child travel tariff is enough: a product with only
                    // the child tariff defaults to true, while one with neither defaults to false,
                    // gets the reduce flag and sends false for the Ausland reason.
                    if (_krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.AuslandsreisekrankenversicherungErwachsene) != null ||
                        _krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.AuslandsreisekrankenversicherungKinder) != null)
                    {
                        _erfInfoBeratung.StandardWert = true;
                    }
                    else
                    {
                        _erfInfoBeratung.StandardWert = false;
                        _erfInfoBeratung.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                        SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.Ausland, _erfInfoBeratung.StandardWert, _person);
                    }

                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Ausland, _erfInfoBeratung.AnzeigeText, _person);
                    _erfInfoBeratung.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                // Vollversicherung adds two fields in two blocks with the same condition, free
                // choice of doctor and Hausarzt; both read their text through the Vollversicherung
                // variant of the text lookup.
                if (_krankenprodukt.IstVollversicherung() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoBeratung = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungFreieArztwahl");
                   _erfInfoBeratung.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogenVollversicherung(_erfInfoBeratung.Schluessel);

                    // Any of the four Top variants ticks the field; a product with none of them
                    // pushes false for KostenfreieArztwahlWahlleistung.
                    if (_krankenprodukt.HatTop3() == true || _krankenprodukt.HatTop3Plus() == true || _krankenprodukt.HatTop6() == true || _krankenprodukt.HatTop6Plus() == true)
                    {
                        _erfInfoBeratung.StandardWert = true;
                    }
                    else
                    {
                        _erfInfoBeratung.StandardWert = false;
                        _erfInfoBeratung.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                        SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.KostenfreieArztwahlWahlleistung, _erfInfoBeratung.StandardWert, _person);
                    }

                    
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.KostenfreieArztwahlWahlleistung, _erfInfoBeratung.AnzeigeText, _person);
                    _erfInfoBeratung.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                if (_krankenprodukt.IstVollversicherung() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoBeratung = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungHausarztfunktion");

                    _erfInfoBeratung.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogenVollversicherung(_erfInfoBeratung.Schluessel);

                    // Only HatHAT6 ticks the Hausarzt field; otherwise false is recorded under
                    // Optionstarif_AnnahmeEinesHausarztPlus.
                    if (_krankenprodukt.HatHAT6() == true)
                    {
                        _erfInfoBeratung.StandardWert = true;
                    }
                    else
                    {
                        _erfInfoBeratung.StandardWert = false;
                        _erfInfoBeratung.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                        SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.Optionstarif_AnnahmeEinesHausarztPlus, _erfInfoBeratung.StandardWert, _person);
                    }


                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Optionstarif_AnnahmeEinesHausarztPlus, _erfInfoBeratung.AnzeigeText, _person);
                    _erfInfoBeratung.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }

                // Exactly one of the next two fields is added: non-Beihilfe products get
                // RisikoPro, Beihilfe products get Restkosten.
                if (_krankenprodukt.IstBeihilfe() == false)
                {

                    BT_ErfassungsfeldInfo<bool?> _erfInfoBeratung = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungRisikoPro");

                    // The text source follows the product kind: Vollversicherung uses its own
                    // lookup, any other non-Beihilfe kind the general one.
                    _erfInfoBeratung.AnzeigeText = _krankenprodukt.IstVollversicherung() == true ? 
                        GetAnzeigeDruckTextFuerBeratungsbogenVollversicherung(_erfInfoBeratung.Schluessel) :
                        GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoBeratung.Schluessel);

                    // Holding any one of these ten tariffs makes the default true, a tariff
                    // counting as held when HoleTarif returns non-null; in both outcomes the
                    // reason written is Beamte.
                    if (_krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.KH_Zusatztarif_fuer_Beamtenanwaerter_oder_41b_BBG) != null ||
                        _krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Zusatztarif_fuer_Krankenversicherung_im_Standardtarif) != null ||
                        _krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Zusatztarif_fuer_Krankenversicherung_im_Standardtarif_SB) != null ||
                        _krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Zusatztarif_fuer_Krankenversicherung_im_Standardtarif_MB) != null ||
                        _krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.KH_Zusatztarif_fuer_41b_BBG_im_Standardtarif) != null ||
                        _krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.KH_Zusatztarif_fuer_41b_BBG_im_Standardtarif_SB) != null ||
                        _krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.KH_Zusatztarif_fuer_41b_BBG_im_Standardtarif_MB) != null ||
                        _krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Zusatztarif_fuer_PKV_Versicherte_im_Notlagentarif) != null ||
                        _krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Zusatztarif_fuer_PKV__Versicherte_im_Notlagentarif_SB) != null ||
                        _krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Zusatztarif_fuer_PKV__Versicherte_im_Notlagentarif_MB) != null)
                    {
                        _erfInfoBeratung.StandardWert = true;
                    }
                    else
                    {
                        _erfInfoBeratung.StandardWert = false;
                        _erfInfoBeratung.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                        SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.Beamte, _erfInfoBeratung.StandardWert, _person);
                    }
                    

                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Beamte, _erfInfoBeratung.AnzeigeText, _person);
                    _erfInfoBeratung.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                else
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoBeratung = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungAbsicherungRestkosten");

                    _erfInfoBeratung.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoBeratung.Schluessel);
                    // BK or BAK ticks the Restkosten field; otherwise false goes to
                    // Beihilfe_AbsicherungRestkosten.
                    if (_krankenprodukt.HatBK() == true || _krankenprodukt.HatBAK() == true)
                    {
                        _erfInfoBeratung.StandardWert = true;
                    }
                    else
                    {
                        _erfInfoBeratung.StandardWert = false;
                        _erfInfoBeratung.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                        SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.Beihilfe_AbsicherungRestkosten, _erfInfoBeratung.StandardWert, _person);
                    }

                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Beihilfe_AbsicherungRestkosten, _erfInfoBeratung.AnzeigeText, _person);
                    _erfInfoBeratung.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                // The Lücke field is added only for products that are neither Vollversicherung nor
                // Beihilfe.
                if (_krankenprodukt.IstVollversicherung() == false && _krankenprodukt.IstBeihilfe() == false)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoBeratung = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungLuecke");

                    _erfInfoBeratung.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoBeratung.Schluessel);

                    // Any one of these eight tariffs sets the default to true; with none of them,
                    // false is pushed under Krankheit_LueckeAnspruch.
                    if (_krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Basistarif) != null                   ||
                        _krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Basistarif_Ex_PKV_SB)                 != null ||
                        _krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Basistarif_Ex_PKV_MB)                 != null ||
                        _krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Basistarif_Ex_ZALRORIX)                    != null ||
                        _krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Notlagentarif)                        != null ||
                        _krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Tarif_mit_Anspruch_ausschl_Notlagentarif) != null ||
                        _krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Lueckenlosigkeit_von_Ansprueche) != null ||
                        _krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Zu_Anwartschaftsversicherung) != null)
                    {
                        _erfInfoBeratung.StandardWert = true;
                    }
                    else
                    {
                        _erfInfoBeratung.StandardWert = false;
                        _erfInfoBeratung.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                        SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.Krankheit_LueckeAnspruch, _erfInfoBeratung.StandardWert, _person);
                    }


                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Krankheit_LueckeAnspruch, _erfInfoBeratung.AnzeigeText, _person);
                    _erfInfoBeratung.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }

                // This field is added for every product in the branch, but its text and its
                // default use different tariff sets. SG2, S2, BS or BAS select the S2 text, while
                // SG1 and S1 also make the default true. For example, a product with only HatS1
                // true keeps the text of its own key yet defaults to true.
                BT_ErfassungsfeldInfo<bool?> _erfInfoKrankenhaus = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungKrankenhausPro");
                if (_krankenprodukt.HatSG2() || _krankenprodukt.HatS2() ||_krankenprodukt.HatBS() || _krankenprodukt.HatBAS())
                {
                    _erfInfoKrankenhaus.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen("BeratungBegruendungKrankenhausS2");
                }
                else
                {
                    _erfInfoKrankenhaus.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoKrankenhaus.Schluessel);
                }
                
                if (_krankenprodukt.HatSG1() == true ||
                    _krankenprodukt.HatSG2() == true ||
                    _krankenprodukt.HatS1() == true ||
                    _krankenprodukt.HatS2() == true ||
                    _krankenprodukt.HatBS() == true ||
                    _krankenprodukt.HatBAS() == true)
                {
                    _erfInfoKrankenhaus.StandardWert = true;
                }
                else
                {
                    _erfInfoKrankenhaus.StandardWert = false;
                    _erfInfoKrankenhaus.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                    SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.Krankenhausbehandlung, _erfInfoKrankenhaus.StandardWert, _person);
                }

                SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Krankenhausbehandlung, _erfInfoKrankenhaus.AnzeigeText, _person);
                _erfInfoKrankenhaus.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                
                // Unfall field for non-Beihilfe products, true only when KH_Unfallkostentarif is
                // held.
                if (_krankenprodukt.IstBeihilfe() == false)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoBeratung = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungUnfall");

                    _erfInfoBeratung.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoBeratung.Schluessel);
                    if (_krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.KH_Unfallkostentarif) != null)
                    {
                        _erfInfoBeratung.StandardWert = true;
                    }
                    else
                    {
                        _erfInfoBeratung.StandardWert = false;
                        _erfInfoBeratung.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                        SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.Unfall, _erfInfoBeratung.StandardWert, _person);
                    }

                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Unfall, _erfInfoBeratung.AnzeigeText, _person);
                    _erfInfoBeratung.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }

                // Beihilfe products get this Lücke field instead; BE or BAE ticks it.
                if (_krankenprodukt.IstBeihilfe() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoBeratung = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungBeihilfeLuecke");

                    _erfInfoBeratung.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoBeratung.Schluessel);
                    if (_krankenprodukt.HatBE() == true ||_krankenprodukt.HatBAE() == true){
                        _erfInfoBeratung.StandardWert = true;
                    }
                    else
                    {
                        _erfInfoBeratung.StandardWert = false;
                        _erfInfoBeratung.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                        SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.Beihilfe_Luecken, _erfInfoBeratung.StandardWert, _person);
                    }

                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Beihilfe_Luecken, _erfInfoBeratung.AnzeigeText, _person);
                    _erfInfoBeratung.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }

                // Beitragsbefreiung is added for Vollversicherung and Beihilfe alike and reads the
                // Vollversicherung text variant in both cases; only HatBET ticks it.
                if (_krankenprodukt.IstVollversicherung() == true || _krankenprodukt.IstBeihilfe() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoBeratung = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungBeitragsbefreiung");

                    _erfInfoBeratung.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogenVollversicherung(_erfInfoBeratung.Schluessel);
                    if(_krankenprodukt.HatBET()== true){
                        _erfInfoBeratung.StandardWert = true;
                    }
                    else
                    {
                        _erfInfoBeratung.StandardWert = false;
                        _erfInfoBeratung.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                        SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.Beitragsbefreiung, _erfInfoBeratung.StandardWert, _person);
                    }
                                            
                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Beitragsbefreiung, _erfInfoBeratung.AnzeigeText, _person);
                    _erfInfoBeratung.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }

                // The Zahnarzt field is always added in this branch; any one of ZEP80, ZR, ZV,
                // ZZ20 or PEG makes the default true.
                BT_ErfassungsfeldInfo<bool?> _erfInfoBeratung2 = 
                    BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungZahnarztPro");

                _erfInfoBeratung2.AnzeigeText = _krankenprodukt.IstVollversicherung() == true ?
                    GetAnzeigeDruckTextFuerBeratungsbogenVollversicherung(_erfInfoBeratung2.Schluessel) :
                    GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoBeratung2.Schluessel);
                if (_krankenprodukt.HatZEP80() == true || _krankenprodukt.HatZR() == true || _krankenprodukt.HatZV() == true || _krankenprodukt.HatZZ20() == true || _krankenprodukt.HatPEG() == true)
                {
                    _erfInfoBeratung2.StandardWert = true;
                }
                else
                {
                    _erfInfoBeratung2.StandardWert = false;
                    _erfInfoBeratung2.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                    SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.ZahnarztKostenuebernahme, _erfInfoBeratung2.StandardWert, _person);
                }

                SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.ZahnarztKostenuebernahme, _erfInfoBeratung2.AnzeigeText, _person);
                _erfInfoBeratung2.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);

                // The Pflege fields come from AddPflegeBeratungEfis with the same group and
                // person, called after the Zahnarzt field and before the Krankenhaustagegeld
                // field.
                AddPflegeBeratungEfis(_gruppe, _person);

                // Always added in this branch; only KH_Tagegeld ticks it, otherwise false is
                // recorded under Krankenhaustagegeld.
                BT_ErfassungsfeldInfo<bool?> _krankenhaustagegeld = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungKrankenhaustagegeld");
                _krankenhaustagegeld.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_krankenhaustagegeld.Schluessel);
                if (_krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.KH_Tagegeld) != null)
                {
                    _krankenhaustagegeld.StandardWert = true;
                }
                else
                {
                    _krankenhaustagegeld.StandardWert = false;
                    _krankenhaustagegeld.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                    SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.Krankenhaustagegeld, _krankenhaustagegeld.StandardWert, _person);
                }

                SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Krankenhaustagegeld, _krankenhaustagegeld.AnzeigeText, _person);
                _krankenhaustagegeld.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);

                if (_krankenprodukt.IstZusatzversicherung() == true )
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoBeratung3 =
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungHoerenUndSehen");

                    _erfInfoBeratung3.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoBeratung3.Schluessel);

                    // Holding Tarif_mit_Anspruch_ausschl_Notlagentarif is the test that ticks this
                    // field; without it false goes to the HerenundSehen reason.
                    if (_krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Tarif_mit_Anspruch_ausschl_Notlagentarif) != null)
                    {
                        _erfInfoBeratung3.StandardWert = true;
                    }
                    else
                    {
                        _erfInfoBeratung3.StandardWert = false;
                        _erfInfoBeratung3.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                        SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.HerenundSehen, _erfInfoBeratung3.StandardWert, _person);
                    }


                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.HerenundSehen, _erfInfoBeratung3.AnzeigeText, _person);
                    _erfInfoBeratung3.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                if (_krankenprodukt.IstZusatzversicherung() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoBeratung3 =
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungAlternativeMedizin");

                    _erfInfoBeratung3.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoBeratung3.Schluessel);

                    // Holding Lueckenlosigkeit_von_Ansprueche is the test that ticks this field;
                    // without it false goes to AlternativeMethoden.
                    if (_krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Lueckenlosigkeit_von_Ansprueche) != null)
                    {
                        _erfInfoBeratung3.StandardWert = true;
                    }
                    else
                    {
                        _erfInfoBeratung3.StandardWert = false;
                        _erfInfoBeratung3.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                        SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.AlternativeMethoden, _erfInfoBeratung3.StandardWert, _person);
                    }


                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.AlternativeMethoden, _erfInfoBeratung3.AnzeigeText, _person);
                    _erfInfoBeratung3.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }

                // The field is added for a Zusatz product or when exactly one BT_Tarif sits among
                // the product's Elementarprodukt entries; a product with two tariffs and no Zusatz
                // status gets no Optionsrecht field.
                if (_krankenprodukt.IstZusatzversicherung() == true || 
                    _krankenprodukt.Elementarprodukt.OfType<BT_Tarif>().Count() == 1)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoBeratung3 =
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungOptionsrecht");

                    _erfInfoBeratung3.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoBeratung3.Schluessel);

                    // Only Optionstarif ticks the Optionsrecht field.
                    if (_krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Optionstarif) != null)
                    {
                        _erfInfoBeratung3.StandardWert = true;
                    }
                    else
                    {
                        _erfInfoBeratung3.StandardWert = false;
                        _erfInfoBeratung3.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                        SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.Optionsrecht, _erfInfoBeratung3.StandardWert, _person);
                    }


                    SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.Optionsrecht, _erfInfoBeratung3.AnzeigeText, _person);
                    _erfInfoBeratung3.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
            }

            // Products of these four kinds get a waiver group: the EntgegenEmpfehlung text first,
            // then contra fields, then EntgegenEmpfehlungEfi, with the group added to _gruppe as
            // one entry at the end. Contra fields invert the pro logic, so a held tariff gives
            // false with the reduce flag and a missing one gives true.
            if (_krankenprodukt.IstVollversicherung() == true ||
                _krankenprodukt.IstZusatzversicherung() == true ||
                _krankenprodukt.IstBeihilfe() == true ||
                _krankenprodukt.IstPflegeversicherung() == true)
            {
                var _gruppeVerzichtEfi = BT_KrankenEfiFactory.GruppeVerzichtEfi;
                // The explanatory text is added before any contra field, so it leads the waiver
                // group.
                _gruppeVerzichtEfi.Add(BT_KrankenEfiFactory.EntgegenEmpfehlungTextEfi);

                if (_krankenprodukt.IstVollversicherung() == true || _krankenprodukt.IstZusatzversicherung() == true)
                {
                    // Age is taken at the product's start date and can be null.
                    int? _lebensalter = _person.Lebensalter(_krankenprodukt.Beginn_DateTime);

                    // Mindestalter für Tarif ermitteln
                    int _eintrittsalter = SYRIVO.Net.BL.KrankenBasis.Plausibilitäten.KrankenEintrittsalter.GetMinEintrittsalter(BT_Tarif.KV_TARIFE.KH_Zusatztarif_fuer_Beamtenanwaerter_oder_41b_BBG);

                    // Comparing the int? age with an int is false when the age is null, so no
                    // Unfall contra field is added then; an age equal to the minimum passes.
                    if (_lebensalter >= _eintrittsalter)
                    {
                        BT_ErfassungsfeldInfo<bool?> _erfInfoContra =
                            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungRisikoContra");

                        // The Vollversicherung text variant is used only for Vollversicherung;
                        // Zusatz products take the general lookup.
                        _erfInfoContra.AnzeigeText = _krankenprodukt.IstVollversicherung() == true ?
                            GetAnzeigeDruckTextFuerBeratungsbogenVollversicherung(_erfInfoContra.Schluessel) :
                            GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);

                        // TA, TS or TF present gives false and the reduce flag with no value
                        // pushed; without them the default is true and true is pushed to the
                        // Unfall contra reason.
                        if (_krankenprodukt.HatTA() == true || _krankenprodukt.HatTS() == true || _krankenprodukt.HatTF() == true)
                        {
                            _erfInfoContra.StandardWert = false;
                            _erfInfoContra.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                        }
                        else
                        {
                            _erfInfoContra.StandardWert = true;
                            SetGrundContraEmpfehlungWertAktualisierung(BT_ST_GrundContra.Unfall, _erfInfoContra.StandardWert, _person);
                        }

                        SetGrundContraEmpfehlungBeschreibungAktualisierung(BT_ST_GrundContra.Unfall, _erfInfoContra.AnzeigeText, _person);
                        _erfInfoContra.AddTo(_gruppeVerzichtEfi, _person, GetWertBeratungObj, SetWertBeratungObj);
                    }
                }
                else if (_krankenprodukt.IstBeihilfe() == true)
                {
                    // The Beihilfe contra field is added to the outer _gruppe, not to the waiver
                    // group, unlike the other contra fields.
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungBeihilfeLueckeContra");

                    _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    // Here the value is pushed in the false case: BE or BAE present gives false
                    // plus reduce flag plus false for BeihilfeluckenTarife, while a true default
                    // pushes only the description.
                    if (_krankenprodukt.HatBE() == true || _krankenprodukt.HatBAE() == true)
                    {
                        _erfInfoContra.StandardWert = false;
                        _erfInfoContra.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                        SetGrundContraEmpfehlungWertAktualisierung(BT_ST_GrundContra.BeihilfeluckenTarife, _erfInfoContra.StandardWert, _person);
                    }
                    else
                    {
                        _erfInfoContra.StandardWert = true;
                    }

                    SetGrundContraEmpfehlungBeschreibungAktualisierung(BT_ST_GrundContra.BeihilfeluckenTarife, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                }

                // Krankenhaus contra for Vollversicherung or Beihilfe. The text set is SG, S2 and
                // the eight BS/BAS variants; the default set swaps SG for SG1 and SG2, adds S1 and
                // keeps S2 and the same eight. A product with only HatSG1 true gets the text of
                // its own key and defaults to false.
                if (_krankenprodukt.IstVollversicherung() == true || _krankenprodukt.IstBeihilfe() == true)
                {
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungKrankenhausContra");

                    if (_krankenprodukt.HatSG() || _krankenprodukt.HatS2() || _krankenprodukt.HatBS220() || _krankenprodukt.HatBS221() || _krankenprodukt.HatBS230() || _krankenprodukt.HatBS250() || _krankenprodukt.HatBAS200() || _krankenprodukt.HatBAS220() || _krankenprodukt.HatBAS230() || _krankenprodukt.HatBAS250())
                    {
                        _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen("BeratungBegruendungKrankenhausS2");
                    }
                    else
                    {
                        _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);
                    }

                    if (_krankenprodukt.HatSG1() || _krankenprodukt.HatSG2() || _krankenprodukt.HatS1() || _krankenprodukt.HatS2() || _krankenprodukt.HatBS220() || _krankenprodukt.HatBS221() || _krankenprodukt.HatBS230() || _krankenprodukt.HatBS250() || _krankenprodukt.HatBAS200() || _krankenprodukt.HatBAS220() || _krankenprodukt.HatBAS230() || _krankenprodukt.HatBAS250())
                    {
                        _erfInfoContra.StandardWert = false;
                        _erfInfoContra.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                    }
                    else
                    {
                        _erfInfoContra.StandardWert = true;
                        SetGrundContraEmpfehlungWertAktualisierung(BT_ST_GrundContra.Krankenhausbehandlung, _erfInfoContra.StandardWert, _person);
                    }

                    SetGrundContraEmpfehlungBeschreibungAktualisierung(BT_ST_GrundContra.Krankenhausbehandlung, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppeVerzichtEfi, _person, GetWertBeratungObj, SetWertBeratungObj);
                    // The Zahnarzt contra field goes to every Vollversicherung, but to a Beihilfe
                    // product only when the person has freie Heilfürsorge and the Versicherungsart
                    // is DauernderGetrennt.
                    if (_krankenprodukt.IstVollversicherung() == true ||
                        (_krankenprodukt.IstBeihilfe() == true && _person.HatFreieHeilfuersorge() == true
                        && _krankenprodukt.Versicherungsart == BT_ST_KVVersicherungart.DauernderGetrennt))
                    {
                        BT_ErfassungsfeldInfo<bool?> _erfInfoContra2 = 
                            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungZahnarztContra");

                        _erfInfoContra2.AnzeigeText = _krankenprodukt.IstVollversicherung() == true ?
                            GetAnzeigeDruckTextFuerBeratungsbogenVollversicherung(_erfInfoContra2.Schluessel) :
                            GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra2.Schluessel);

                        // Any of six tariffs, the five dental ones plus HAT, makes the contra
                        // default false; only with none of them is true pushed for
                        // ZahnarztKOuebernahme.
                        if (_krankenprodukt.HatZEP80() == true || _krankenprodukt.HatZR() == true || _krankenprodukt.HatZV() == true ||
                            _krankenprodukt.HatZZ20() == true || _krankenprodukt.HatPEG() == true || _krankenprodukt.HatHAT() == true)
                        {
                            _erfInfoContra2.StandardWert = false;
                            _erfInfoContra2.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                        }
                        else
                        {
                            _erfInfoContra2.StandardWert = true;
                            SetGrundContraEmpfehlungWertAktualisierung(BT_ST_GrundContra.ZahnarztKOuebernahme, _erfInfoContra2.StandardWert, _person);
                        }

                        SetGrundContraEmpfehlungBeschreibungAktualisierung(BT_ST_GrundContra.ZahnarztKOuebernahme, _erfInfoContra2.AnzeigeText, _person);
                        _erfInfoContra2.AddTo(_gruppeVerzichtEfi, _person, GetWertBeratungObj, SetWertBeratungObj);
                    }
                }
                else if (_krankenprodukt.IstZusatzversicherung() == true || _krankenprodukt.IstPflegeversicherung() == true)
                {
                    // Reached for Zusatz or Pflege products that are neither Vollversicherung nor
                    // Beihilfe.
                    BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                        BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungPflegeContra");

                     _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);

                    // Only an NPV product without PTF and PTS defaults to true and pushes true for
                    // Betreuung_Pflege; a product without NPV defaults to false whatever its PTF
                    // or PTS state.
                    if (_krankenprodukt.HatPTF() == true || _krankenprodukt.HatPTS() == true || _krankenprodukt.HatNPV() == false)
                    {
                        _erfInfoContra.StandardWert = false;
                        _erfInfoContra.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                    }
                    else
                    {
                        _erfInfoContra.StandardWert = true;
                        SetGrundContraEmpfehlungWertAktualisierung(BT_ST_GrundContra.Betreuung_Pflege, _erfInfoContra.StandardWert, _person);
                    }

                    SetGrundContraEmpfehlungBeschreibungAktualisierung(BT_ST_GrundContra.Betreuung_Pflege, _erfInfoContra.AnzeigeText, _person);
                    _erfInfoContra.AddTo(_gruppeVerzichtEfi, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
                // EntgegenEmpfehlungEfi closes the waiver group, and the group is attached to
                // _gruppe only after all its members are in.
                BT_KrankenEfiFactory.EntgegenEmpfehlungEfi.AddTo(_gruppeVerzichtEfi, _person, GetWertBeratungObj, SetWertBeratungObj);
                _gruppe.Add(_gruppeVerzichtEfi);
            }
            else if (_krankenprodukt.IstBeihilfe() == false)
            {
                // Products of none of the four kinds get EntgegenEmpfehlungEfi straight in
                // _gruppe, without the waiver group or its text.
                BT_KrankenEfiFactory.EntgegenEmpfehlungEfi.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
            }

            // The closing Versorgungslücke field goes to every non-Beihilfe product and is created
            // by the Contra variant of the factory.
            if (_krankenprodukt.IstBeihilfe() == false)
            {
                BT_ErfassungsfeldInfo<bool?> _erfInfoContra = 
                    BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogenContra("BerechnungVersorgungsluecke");
                _erfInfoContra.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(_erfInfoContra.Schluessel);

                // Income decides the default only outside the Wiedereinschluss module and when
                // Einkommen is not null; in the module, or with null Einkommen, the default is
                // true.
                if (Daten.Modulname != SYRIVO.Net.Global.Version.Modul.Wiedereinschluss.ToString() && 
                    _krankenprodukt.IstBeihilfe() == false && _person.Einkommen != null)
                {
                    // False when at least one income entry has any of the three amounts. For
                    // example, one entry with only Nettomonatseinkommen set gives false, while an
                    // empty list gives true because Any returns false on an empty sequence.
                    if (_person.Einkommen.Any(_einkommen =>
                                        _einkommen.Bruttojahreseinkommen != null ||
                                        _einkommen.Bruttomonatseinkommen != null ||
                                        _einkommen.Nettomonatseinkommen != null) == true)
                    {
                        _erfInfoContra.StandardWert = false;
                    }
                    else
                    {
                        _erfInfoContra.StandardWert = true;
                    }
                }
                else
                {
                    _erfInfoContra.StandardWert = true;
                }

                // Unlike the other fields, the value is pushed whichever default was chosen.
                SetGrundContraEmpfehlungWertAktualisierung(BT_ST_GrundContra.VersorgungsluckeMitKrankenbehandlung, _erfInfoContra.StandardWert, _person);
                SetGrundContraEmpfehlungBeschreibungAktualisierung(BT_ST_GrundContra.VersorgungsluckeMitKrankenbehandlung, _erfInfoContra.AnzeigeText, _person);

                // The reduce flag is added whatever the default is, also unlike every other field
                // in the method.
                _erfInfoContra.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                _erfInfoContra.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
            }
        }
    }
}
