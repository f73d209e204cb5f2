/*
 * Builds the print data for the personal section and the customer-wish section of the health
 * insurance advisory documents. For one insured person, ErzeugePersonendatenBeratung produces an
 * ordered run of grouped text blocks. BT004 to BT007 are always added, and BT008 to BT010 are
 * added only for Beihilfe insurance. Each block carries a list of named print variables
 * (BT_DruckVarWert). ErzeugeVPKundenwunschBeratung produces one standalone block that states the
 * customer's wish for the chosen product. Both methods build their variables in the instance
 * members werteListe and varWert, so the two methods must not run interleaved on the same
 * instance.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BasisDruck;

using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;


using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Zendelio.Partner;

#endregion Imports

namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {
        #region Private Methoden

        #region Druck der Beratungsunterlagen

        #region ErzeugePersonendatenBeratung

        /// <summary>
        /// Returns the blocks in print order. All blocks are marked AnGruppeAnhaengen, the first is
        /// marked ErsterBausteinInGruppe and the last LetzterBausteinInGruppe, so together they
        /// form one group. vpNrText is the person's running number; it is printed as "Nr" and also
        /// makes the form field names unique per person, e.g. "BB_nameVP_2". With kundeAlsVn the
        /// person is printed as policyholder: no Nr or Name, and the salutation is put before the
        /// name.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugePersonendatenBeratung(
            BT_Person person, 
            String vpNrText, 
            Boolean kundeAlsVn = false)
        {
            // Collects the blocks. Each one is added after its variables have been gathered in
            // werteListe.
            var druckListePersonendaten = new List<BT_DruckInfo>();

            #region Abfragen, ob die zu druckende Person der VN, z.B. KV-Nehmer ist etc.
            // The role is worked out from the partner IDs alone. The first match wins: the
            // policyholder, then the spouse or partner, and everyone else counts as istKind.
            var istKundeVersicherter = (person.PartnerID == VN_ID);
            // If no spouse or partner is recorded, istEhegatte stays false, so the spouse check
            // cannot dereference a null EhegatteBzwLebenspartner.
            var istEhegatte = (!istKundeVersicherter && EhegatteBzwLebenspartner != null)
                ? (person.PartnerID == EhegatteBzwLebenspartner.PartnerID)
                : false;                 
            // This is true for any person who is neither the policyholder nor the spouse, whether
            // or not they are actually a child of either.
            var istKind = (!istKundeVersicherter && !istEhegatte);
            #endregion Abfragen, ob die zu druckende Person der VN, z.B. KV-Nehmer ist etc.

            #region Variablenliste zu leer machen
            // Starts from an empty list so that no variables left over from an earlier call or
            // method end up in the BT004 block.
            werteListe = new List<BT_DruckVarWert>();
            #endregion Variablenliste zu leer machen

            #region Variablen, von denen der Baustein BT004 abhängt

            // The number and the customer designation are only needed in the normal layout before
            // the questions. The policyholder variant BT001 is built without them.
            if (!kundeAlsVn)
            {
                #region Nr. Kunde/Partner/Ehegatte/Kind
                varWert = new BT_DruckVarWert("Nr", vpNrText);
                werteListe.Add(varWert);
                #endregion Nr. Kunde/Partner/Ehegatte/Kind
                #region Vorname Name des Kunden
                varWert = new BT_DruckVarWert("Name", GetKundenbezeichnung(person));
                werteListe.Add(varWert);
                #endregion Vorname Name des Kunden
            }

            #region Vorname Name, Anrede des VP

            // Example: a male person printed with kundeAlsVn gets nameVP = "<Anrede> <Vorname
            // Name>". If the salutation text is blank, only the name is printed.
            var nameVP = person.NamensString(false);
            if (kundeAlsVn && !String.IsNullOrWhiteSpace(nameVP))
            {
                // Bei Druck der Personendaten als VN wird die Anrede heran genommen

                var anredeVP = BT_EnumToString.Anrede(person.Anrede);
                if (!String.IsNullOrWhiteSpace(anredeVP))
                {
                    nameVP = String.Format("{0} {1}", anredeVP, nameVP);
                }
            }

            // A blank name is passed as null rather than as an empty string, which leaves the
            // value empty in the print. The same is done for the birth date, the job and the child
            // count.
            varWert =
                new BT_DruckVarWert("nameVP", !String.IsNullOrWhiteSpace(nameVP) ? nameVP : null)
                    {
                        FeldBreite = 1275,
                        FeldName = String.Format("BB_nameVP_{0}", vpNrText)
                    };
            werteListe.Add(varWert);

            #endregion Vorname Name, Anrede des VP

            #region Geburtsdatum des VP

            // Geburtsdatum_Datum is used as it is: a ready-formatted string, checked only for
            // blank.
            varWert =
                new BT_DruckVarWert(
                    "geburtsdatumVP",
                    !String.IsNullOrWhiteSpace(person.Geburtsdatum_Datum) ? person.Geburtsdatum_Datum : null)
                    {
                        FeldBreite = 420,
                        FeldName = String.Format("BB_geburtsdatumVP_{0}", vpNrText)
                    };
            werteListe.Add(varWert);

            #endregion Geburtsdatum des VP

            #region Geschlecht des VP

            // The gender is printed as two checkboxes. If no gender is recorded, both are null, so
            // neither box is set. If the gender is neither Maennlich_1 nor Weiblich_2, both get 0.
            Int32? istMann = null;
            if(person.Geschlecht != null)
            {
                istMann = (person.Geschlecht == BT_ST_Geschlecht.Maennlich_1) ? 1 : 0;
            }
            varWert = new BT_DruckVarWert("mann", istMann)
                {
                    Checkbox = true
                };
            werteListe.Add(varWert);

            Int32? istFrau = null;
            if(person.Geschlecht != null)
            {
                istFrau = (person.Geschlecht == BT_ST_Geschlecht.Weiblich_2) ? 1 : 0;
            }
            varWert = new BT_DruckVarWert("frau", istFrau)
                {
                    Checkbox = true
                };
            werteListe.Add(varWert);

            #endregion Geschlecht des VP
            #endregion Variablen, von denen der Baustein BT004 abhängt

            #region Personenangaben Nr. xy

            #region Baustein BT004 (Angabe der Person) als ersten Teil der Gruppe 4
            // Picks the BT004 variant. The policyholder variant 41 sets no Abstand, while the
            // normal variant 40 uses normaler_Abstand. Both open the group with
            // ErsterBausteinInGruppe.
            if (kundeAlsVn)
            {
                // Druck der VP-Daten fuer den VN

                druckListePersonendaten.Add(
                    new BT_DruckInfoGruppen(
                        "BT004B001",
                        werteListe)
                        {
                            VariantenNrInReport = 41,
                            ErsterBausteinInGruppe = true,
                            AnGruppeAnhaengen = true
                        });
            }
            else
            {
                // normaler Druck der VP-Daten vor den Fragen

                druckListePersonendaten.Add(
                    new BT_DruckInfoGruppen(
                        "BT004B000",
                        werteListe)
                        {
                            VariantenNrInReport = 40,
                            Abstand = BT_BausteinAbstand.normaler_Abstand,
                            ErsterBausteinInGruppe = true,
                            AnGruppeAnhaengen = true
                        });
            }
            // A fresh list is started for each following block, so the variables of the next block
            // are gathered apart from those already handed to the block just added. Without this,
            // later values would be gathered into the same list as BT004's variables.
            werteListe = new List<BT_DruckVarWert>();
            #endregion Baustein BT004 (Angabe der Person) als ersten Teil der Gruppe 4

            #region Variablen, von denen der Baustein_005 abhängt
            #region Beruf des VP als beschreibenden Freitext
            // Beruf kann z.B. "Bundesbahner" sein

            varWert =
                new BT_DruckVarWert(
                    "berufVP",
                    !String.IsNullOrWhiteSpace(person.GetKVBeruf()) ? person.GetKVBeruf() : null)
                    {
                        // GetKVBeruf is called twice, once for the blank check and once for the
                        // value. A blank job is printed as null.
                        FeldBreite = 1275,
                        FeldName = String.Format("BB_berufVP_{0}", vpNrText)
                    };
            werteListe.Add(varWert);

            #endregion Beruf des VP als beschreibenden Freitext
            #endregion Variablen, von denen der Baustein_005 abhängt

            #region Baustein BT005 (Berufsangabe) als zweiten Teil der Gruppe 4

            // BT005 (job text) is always added, whatever the role or the kundeAlsVn flag.
            druckListePersonendaten.Add(
                new BT_DruckInfoGruppen(
                    "BT005B000",
                    werteListe)
                    {
                        VariantenNrInReport = 50,
                        Abstand = BT_BausteinAbstand.max_Abstand,
                        AnGruppeAnhaengen = true
                    });

            werteListe = new List<BT_DruckVarWert>();
            #endregion Baustein BT005 (Berufsangabe) als zweiten Teil der Gruppe 4

            #region Variablen, von denen der Baustein BT006 abhängt

            #region Berufsgruppe des VP ENUM
            // The eight occupation checkboxes work the same way. Each is null when there is no
            // Berufstaetigkeit or no StellungImBeruf; otherwise it is 1 for the one matching
            // status and 0 for the rest. A status that none of the eight covers leaves all of them
            // at 0.
            Int32? berufsgruppeBeamter = null;
            if (person.Berufstaetigkeit != null
                && person.Berufstaetigkeit.StellungImBeruf != null)
            {
                berufsgruppeBeamter = (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamter_03) ? 1 : 0;
            }
            varWert =
                new BT_DruckVarWert("Beamter", berufsgruppeBeamter)
                    {
                        Checkbox = true,
                        FeldName = String.Format("BB_ist_{0}", vpNrText)
                    };
            werteListe.Add(varWert);

            Int32? berufsgruppeAnwaerter = null;
            if (person.Berufstaetigkeit != null
                && person.Berufstaetigkeit.StellungImBeruf != null)
            {
                berufsgruppeAnwaerter = (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamtenanwaerter_20) ? 1 : 0;
            }
            varWert =
                new BT_DruckVarWert("Anwärter", berufsgruppeAnwaerter)
                    {
                        Checkbox = true,
                        FeldName = String.Format("BB_ist_{0}", vpNrText)
                    };
            werteListe.Add(varWert);

            Int32? berufsgruppePolizist = null;
            if (person.Berufstaetigkeit != null
                && person.Berufstaetigkeit.StellungImBeruf != null)
            {
                // Polizist and Soldat are compared against the extended enum
                // BT_EnumStellungImBerufErweitert. The other groups are compared against
                // BT_EnumStellungImBerufBasis.
                berufsgruppePolizist = (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Polizist_51) ? 1 : 0;
            }
            varWert =
                new BT_DruckVarWert("Polizist", berufsgruppePolizist)
                    {
                        Checkbox = true,
                        FeldName = String.Format("BB_ist_{0}", vpNrText)
                    };
            werteListe.Add(varWert);

            Int32? berufsgruppeSoldat = null;
            if (person.Berufstaetigkeit != null
                && person.Berufstaetigkeit.StellungImBeruf != null)
            {
                berufsgruppeSoldat = (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52) ? 1 : 0;
            }
            varWert =
                new BT_DruckVarWert("Soldat", berufsgruppeSoldat)
                    {
                        Checkbox = true,
                        FeldName = String.Format("BB_ist_{0}", vpNrText)
                    };
            werteListe.Add(varWert);

            Int32? berufsgruppeSelbststaendig = null;
            if (person.Berufstaetigkeit != null
                && person.Berufstaetigkeit.StellungImBeruf != null)
            {
                berufsgruppeSelbststaendig = (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Selbststaendiger_04) ? 1 : 0;
            }
            varWert =
                new BT_DruckVarWert("selbststaendig", berufsgruppeSelbststaendig)
                    {
                        Checkbox = true,
                        FeldName = String.Format("BB_ist_{0}", vpNrText)
                    };
            werteListe.Add(varWert);

            Int32? berufsgruppeFreiberufler = null;
            if (person.Berufstaetigkeit != null
                && person.Berufstaetigkeit.StellungImBeruf != null)
            {
                berufsgruppeFreiberufler = (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Freiberufler_05) ? 1 : 0;
            }
            varWert =
                new BT_DruckVarWert("Freiberufler", berufsgruppeFreiberufler)
                    {
                        Checkbox = true,
                        FeldName = String.Format("BB_ist_{0}", vpNrText)
                    };
            werteListe.Add(varWert);

            Int32? berufsgruppeAngestellter = null;
            if (person.Berufstaetigkeit != null
                && person.Berufstaetigkeit.StellungImBeruf != null)
            {
                berufsgruppeAngestellter = (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Angestellter_01) ? 1 : 0;
            }
            varWert =
                new BT_DruckVarWert("Angestellter", berufsgruppeAngestellter)
                    {
                        Checkbox = true,
                        FeldName = String.Format("BB_ist_{0}", vpNrText)
                    };
            werteListe.Add(varWert);

            Int32? berufsgruppeNichtBerufstaetig = null;
            if (person.Berufstaetigkeit != null
                && person.Berufstaetigkeit.StellungImBeruf != null)
            {
                berufsgruppeNichtBerufstaetig = (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14) ? 1 : 0;
            }
            varWert =
                new BT_DruckVarWert("NichtBeruf", berufsgruppeNichtBerufstaetig)
                    {
                        Checkbox = true,
                        FeldName = String.Format("BB_ist_{0}", vpNrText)
                    };
            werteListe.Add(varWert);
            #endregion Berufsgruppe des VP ENUM
            #endregion Variablen, von denen der Baustein BT006 abhängt

            #region Baustein BT006 (Berufsgruppe) als dritten Teil der Gruppe 4

            // The order of these checks decides the BT006 variant. A child-role person always gets
            // 62, even under Beihilfe. The policyholder and the spouse get their own variants (61,
            // 63) only under Beihilfe, and everyone else gets 60.
            if (istKind)
            {
                // weder Kunde noch Ehegatte, "partnerUnabhaengig"

                druckListePersonendaten.Add(
                    new BT_DruckInfoGruppen(
                        "BT006B002",
                        werteListe)
                        {
                            VariantenNrInReport = 62,
                            Abstand = BT_BausteinAbstand.max_Abstand,
                            AnGruppeAnhaengen = true
                        });
            }
            else if (istKundeVersicherter && IstBeihilfeversicherung())
            {
                // kein Param, "kundeAlsPartner"

                druckListePersonendaten.Add(
                    new BT_DruckInfoGruppen(
                        "BT006B001",
                        werteListe)
                        {
                            VariantenNrInReport = 61,
                            Abstand = BT_BausteinAbstand.max_Abstand,
                            AnGruppeAnhaengen = true
                        });
            }
            else if (istEhegatte && IstBeihilfeversicherung())
            {
                // "ehegatteAlsPartner"

                druckListePersonendaten.Add(
                    new BT_DruckInfoGruppen(
                        "BT006B003",
                        werteListe)
                        {
                            VariantenNrInReport = 63,
                            Abstand = BT_BausteinAbstand.max_Abstand,
                            AnGruppeAnhaengen = true
                        });
            }
            else
            {
                // "normal"

                druckListePersonendaten.Add(
                    new BT_DruckInfoGruppen(
                        "BT006B000",
                        werteListe)
                        {
                            VariantenNrInReport = 60,
                            Abstand = BT_BausteinAbstand.max_Abstand,
                            AnGruppeAnhaengen = true
                        });
            }
            // Fresh list for the BT007 variables.
            werteListe = new List<BT_DruckVarWert>();
            #endregion Baustein BT006 (Berufsgruppe) als dritten Teil der Gruppe 4

            #region Variablen, von denen der Baustein BT007 abhängt
            #region Bundesland des VP ENUM
            // The federal state text comes from the person's own Bundesland, with a field width of
            // 1275, which is reduced below in the spouse-under-Beihilfe case.
            varWert =
               new BT_DruckVarWert(
                   "bundeslandVP",
                   GetBundeslandText(Bundesland(person))
                   )
                   {
                       FeldBreite = 1275,
                       FeldName = String.Format("BB_bundeslandVP_{0}", vpNrText)
                   };
            werteListe.Add(varWert);
            #endregion Bundesland des VP ENUM
            #endregion Variablen, von denen der Baustein BT007 abhängt

            #region Baustein BT007 (Beihilfe) als vierter Teil der Gruppe 4, wird nur bei Beihilfe gedruckt

            // Only the spouse under Beihilfe gets a special BT007 variant, split by civil-servant
            // status into 71 or 72. Everyone else, including under Beihilfe, gets variant 70.
            if (IstBeihilfeversicherung()
                && istEhegatte)
            {
                // ehegatteAlsPartner

                varWert.FeldBreite = 420;
                // varWert still holds the Bundesland variable built just above. Its FeldBreite is
                // set to 420 before it is printed in the spouse variants.
                if (person.IstBeamter())
                {
                    druckListePersonendaten.Add(
                        new BT_DruckInfoGruppen(
                            "BT007B001",
                            werteListe)
                            {
                                VariantenNrInReport = 71,
                                Abstand = BT_BausteinAbstand.max_Abstand,
                                AnGruppeAnhaengen = true
                            });
                }
                else
                {
                    // ehegatteAlsPartner und nicht verbeamtet

                    druckListePersonendaten.Add(
                        new BT_DruckInfoGruppen(
                            "BT007B002",
                            werteListe)
                            {
                                VariantenNrInReport = 72,
                                Abstand = BT_BausteinAbstand.max_Abstand,
                                AnGruppeAnhaengen = true
                            });
                }
            }
            else
            {
                druckListePersonendaten.Add(
                new BT_DruckInfoGruppen(
                    "BT007B000",
                    werteListe)
                    {
                        VariantenNrInReport = 70,
                        Abstand = BT_BausteinAbstand.max_Abstand,
                        AnGruppeAnhaengen = true
                    });
            }

            #endregion Baustein BT007 (Beihilfe) als vierter Teil der Gruppe 4

            // Every block from here on (BT008, BT009, BT010) is added only for Beihilfe insurance.
            // Outside Beihilfe the group ends with BT007.
            if (IstBeihilfeversicherung())
            {
                #region Baustein BT008 (Familienarbeitstage und Familienstand), nur bei Beihilfe für den KundeAlsVersicherten

                // BT008 is added for the policyholder, and for the spouse only if the spouse is a
                // civil servant. The non-civil-servant spouse gets BT010 instead, further below.
                if (istKundeVersicherter || (istEhegatte && person.IstBeamter()))
                {                    
                    #region Familienarbeitstage und Familienstand des KundeAlsVersicherten
                    //Nur bei Beihilfe für den KundeAlsVersicherten

                    werteListe = new List<BT_DruckVarWert>();

                    #region Familienarbeitstage des VP

                    // Takes the child count from the first BT_Partnerdaten entry among the
                    // additional partner data. If there is no such entry or no count, null is
                    // printed.
                    var partnerdaten = person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    varWert = 
                        new BT_DruckVarWert(
                            "kinderanzahlVP",
                            (partnerdaten != null && partnerdaten.AnzahlBeruecksichtigungsfaehigerKinder.HasValue
                                ? partnerdaten.AnzahlBeruecksichtigungsfaehigerKinder.ToString() 
                                : null)
                            )
                            {
                                FeldBreite = 420,
                                FeldName = String.Format("BB_kinderanzahlVP_{0}", vpNrText)
                            }
                        ;
                    werteListe.Add(varWert);

                    #endregion Familienarbeitstage des VP

                    #region Familienstand des VP

                    // The marital status boxes are added only for the policyholder, so the
                    // spouse's BT008 block holds just the child count.
                    if (istKundeVersicherter)
                    {
                        // The two boxes are opposites. A married person gets verheiratetN = 0 and
                        // verheiratetJ = 1, and any other recorded status gives 1 and 0. With no
                        // status recorded, both are null.
                        Int32? istVerheiratetN = null;
                        if(person.Familienstand != null)
                        {
                            istVerheiratetN = (person.Familienstand == BT_ST_Familienstand.Verheiratet_2)
                                ? 0
                                : 1;
                        }
                        varWert =  new BT_DruckVarWert("verheiratetN", istVerheiratetN)
                            {
                                Checkbox = true
                            };
                        werteListe.Add(varWert);

                        Int32? istVerheiratetJ = null;
                        if(person.Familienstand != null)
                        {
                            istVerheiratetJ = (person.Familienstand == BT_ST_Familienstand.Verheiratet_2)
                                ? 1
                                : 0;
                        }
                        varWert = new BT_DruckVarWert("verheiratetJ", istVerheiratetJ)
                            {
                                Checkbox = true
                            };
                        werteListe.Add(varWert);
                    }
                    #endregion Familienstand des VP

                    #region Baustein BT008 (Familienarbeitstage und Familienstand)

                    // By the condition above, the else branch (BT008B001) is reached only for a
                    // spouse who is a civil servant.
                    if (istKundeVersicherter)
                    {
                        druckListePersonendaten.Add(
                            new BT_DruckInfoGruppen(
                                "BT008B000",
                                werteListe)
                                {
                                    VariantenNrInReport = 80,
                                    Abstand = BT_BausteinAbstand.max_Abstand,
                                    AnGruppeAnhaengen = true
                                });
                    }
                    else  // Ehegatte/Kind/... des VN
                    {
                        // Variant 81 is the spouse variant of BT008.
                        druckListePersonendaten.Add(
                            new BT_DruckInfoGruppen(
                                "BT008B001",
                                werteListe)
                                {
                                    VariantenNrInReport = 81,
                                    Abstand = BT_BausteinAbstand.max_Abstand,
                                    AnGruppeAnhaengen = true
                                });
                    }
                    #endregion Baustein BT008 (Familienarbeitstage und Familienstand)
                    #endregion Familienarbeitstage und Familienstand des KundeAlsVersicherten
                }
                #endregion Baustein BT008 (Familienarbeitstage und Familienstand), nur bei Beihilfe für den KundeAlsVersicherten

                #region Baustein BT009 (Zuordnung der VN-Daten zum VN/Partner), nur bei Beihilfe

                // Zuordnung des VP/VN durch den Aufklärungsbeauftragten

                if (istKind)
                {
                    #region Modularer Baustein
                    werteListe = new List<BT_DruckVarWert>();

                    #region Zuordnung des VP zum VN
                    // Marks whom the child belongs to. Exactly one of the two boxes is set:
                    // zuordnungVN is 1 if IstKindZu(VN_ID) holds, and zuordnungPartner is 1
                    // otherwise.
                    var istKindZuVn = person.IstKindZu(VN_ID) ? 1 : 0;
                    varWert =  new BT_DruckVarWert("zuordnungVN", istKindZuVn)
                        {
                            Checkbox = true
                        };
                    werteListe.Add(varWert);

                    varWert = new BT_DruckVarWert("zuordnungPartner", (istKindZuVn == 1) ? 0 : 1)
                        {
                            Checkbox = true
                        };
                    werteListe.Add(varWert);
                    #endregion Zuordnung des VP zum VN

                    #region Baustein BT009 (Zuordnung der VN-Daten zum VN/Partner)
                    // Ehegatte-Partner/Kind/pers. Bekannte* des VN

                    druckListePersonendaten.Add(
                        new BT_DruckInfoGruppen(
                            "BT009B000",
                            werteListe)
                            {
                                VariantenNrInReport = 90,
                                Abstand = BT_BausteinAbstand.max_Abstand,
                                AnGruppeAnhaengen = true
                            });

                    #endregion Baustein BT009 (Zuordnung der VN-Daten zum VN/Partner)
                    #endregion Modularer Baustein
                }
                #endregion Baustein BT009 (Zuordnung der VN-Daten zum VN/Partner), nur bei Beihilfe

                #region Baustein BT010 (einkommenPflicht/einkommenGrenze), nur bei Beihilfe

                // Einkommen des Ehegatte-Partners

                if (istEhegatte
                    && !person.IstBeamter()
                )
                {
                    #region Modularer Baustein
                    werteListe = new List<BT_DruckVarWert>();

                    #region Einkommensgrenze
                    // The income limit is looked up for the policyholder's federal state
                    // (Bundesland(VN)), not the spouse's. It also depends on the spouse's
                    // verbeamtung-vor-Stichtag result, and the last three arguments are passed as
                    // false.
                    int einkommensgrenze = GetEinkommensgrenzeBundeslandBeihilfe(
                        Bundesland(VN),
                        GetVerbeamtungVorStichtagFuerBeihilfe(person),
                        false,
                        false,
                        false);
                    // The limit is printed as plain integer text without formatting.
                    varWert = new BT_DruckVarWert("grenzwert", einkommensgrenze.ToString());
                    werteListe.Add(varWert);
                    #endregion Einkommensgrenze

                    #region Einkommensangabe

                    #region Einkommen hoeher als Grenze N
                    // Despite its name, innerhalbEinkommensgrenze holds the gross annual income of
                    // the first BT_Einkommen entry. It is 0 if there is no entry or no amount.
                    var einkommen = person.Einkommen.OfType<BT_Einkommen>().FirstOrDefault();
                    var innerhalbEinkommensgrenze = einkommen == null
                                                        ? 0
                                                        : (Int32) (einkommen.Bruttojahreseinkommen ?? 0);

                    // This only checks whether the income is zero. Example: income 0 or missing
                    // gives einkommenN = 1 and einkommenPflichtN = 0; income 18000 gives
                    // einkommenN = 0 and einkommenPflichtN = 1. The income is not compared with
                    // the grenzwert here.
                    varWert = new BT_DruckVarWert("einkommenN", (innerhalbEinkommensgrenze == 0) ? 1 : 0)
                        {
                            Checkbox = true
                        };
                    werteListe.Add(varWert);
                    #endregion Einkommen hoeher als Grenze N

                    #region EinkommenGrenze des VP
                    // einkommenGrenze and einkommenPflicht are always printed unchecked (0),
                    // whatever the income.
                    varWert = new BT_DruckVarWert("einkommenGrenze", 0)
                        {
                            Checkbox = true
                        };
                    werteListe.Add(varWert);
                    #endregion EinkommenGrenze des VP

                    #region Einkommen Pflicht N
                    varWert = new BT_DruckVarWert("einkommenPflicht", 0)
                        {
                            Checkbox = true
                        };
                    werteListe.Add(varWert);
                    #endregion Einkommen Pflicht N

                    #region Einkommen Pflicht N des VP
                    varWert = new BT_DruckVarWert("einkommenPflichtN", (innerhalbEinkommensgrenze == 0) ? 0 : 1)
                        {
                            Checkbox = true
                        };
                    werteListe.Add(varWert);
                    #endregion Einkommen Pflicht N des VP

                    #endregion Einkommensangabe

                    #region Baustein BT010 (einkommenPflicht/einkommenGrenze)

                    // BT010 is added only for a spouse under Beihilfe who is not a civil servant.
                    druckListePersonendaten.Add(
                        new BT_DruckInfoGruppen("BT010B000", werteListe)
                            {
                                VariantenNrInReport = 100,
                                Abstand = BT_BausteinAbstand.max_Abstand,
                                AnGruppeAnhaengen = true
                            });

                    #endregion Baustein BT010 (einkommenPflicht/einkommenGrenze)
                    #endregion Modularer Baustein
                }
                #endregion Baustein BT010 (einkommenPflicht/einkommenGrenze), nur bei Beihilfe
            }   // IstBeihilfeversicherung
            #endregion Personenangaben Nr. xy

            #region Letzter Baustein der Gruppe, wird gesetzt, um das nachfolgend gedruckte ENVELOP-Element zu beenden
            // The list always holds at least the four blocks BT004 to BT007, so Last() has an
            // element. Depending on role and Beihilfe, the flagged block is BT007, BT008, BT009 or
            // BT010.
            druckListePersonendaten.Last().LetzterBausteinInGruppe =  true;
            #endregion Letzter Baustein der Gruppe, wird gesetzt, um das nachfolgend gedruckte ENVELOP-Element zu beenden


            // The caller receives the blocks in the order in which they must be printed inside the
            // group.
            return druckListePersonendaten;
        }
        #endregion ErzeugePersonendatenBeratung

        /// <summary>
        /// Builds the standalone BT070 block for one person. It carries the person's number, the
        /// given name text and a customer-wish sentence chosen from the product type. The block is
        /// not part of a group and uses normaler_Abstand.
        /// </summary>
        private BT_DruckInfo ErzeugeVPKundenwunschBeratung(
            BT_KrankenProdukt krankenProdukt,
            String nameVP,
            String vpNrText
            )
        {

            // Overwrites the shared list, so any variables not yet handed to a block by an earlier
            // call are dropped.
            werteListe = new List<BT_DruckVarWert>();

            // mod_0700_VP-Kundenwunsch_x.1 ,2 ,3

            #region Nr.
            varWert = new BT_DruckVarWert("Nr", vpNrText);
            werteListe.Add(varWert);
            #endregion Nr.

            #region Name
            varWert = new BT_DruckVarWert("Name", nameVP);
            werteListe.Add(varWert);
            #endregion Name

            #region Kundenwunsch
            // The product checks run in a fixed order and the first match sets the sentence:
            // travel abroad, then long-term care, dental, daily allowance, full coverage,
            // Beihilfe. A product that matches none of them keeps the default text.
            String kundenwunsch = "Absicherung bei Krankheit als Ergänzung zur ZALRORIX"; // Default
            if (krankenProdukt.IstAuslandsreise())
            {
                kundenwunsch = "Absicherung bei Krankheit im Ausland";
            }
            else if (krankenProdukt.IstPflegeversicherung())
            {
                kundenwunsch = "Schließung finanzieller Lücken in der gesetzlichen Pflegeversicherung";
            }
            else if (IstZahnversicherung(krankenProdukt))
            {
                kundenwunsch = "Schließung finanzieller Lücken in der gesetzlichen Krankenversicherung";
            }
            else if (IstTagegeldversicherung(krankenProdukt))
            {
                kundenwunsch = "Schließung der Versorgungslücke bei längerer Krankheit";
            }
            else if (krankenProdukt.IstVollversicherung())
            {
                kundenwunsch = "Absicherung bei Krankheit als private Vollversicherung";
            }
            else if (krankenProdukt.IstBeihilfe())
            {
                kundenwunsch = "Absicherung bei Krankheit für Beihilfeberechtigte";
            }


            // Only the kundenwunsch sentence depends on the product. Nr and Name are passed
            // through unchanged.
            varWert = new BT_DruckVarWert("kundenwunsch", kundenwunsch);

            werteListe.Add(varWert);
            #endregion Kundenwunsch

            // Information für den Druck kapseln
            var gruppe = new BT_DruckInfo(
                "BT070B000",
                werteListe)
                {
                    VariantenNrInReport = 700, // Vorgabe yN (z.B. "y" = Art des Dokuments; SYRIVO-spezifischer Teil: "N" = VP-Zaehler)
                    Abstand = BT_BausteinAbstand.normaler_Abstand
                };

            // The returned block is not attached to a group, unlike the blocks from
            // ErzeugePersonendatenBeratung.
            return gruppe;
        }
        #endregion Druck der Beratungsunterlagen
        #endregion Private Methoden
    }
}
