/*
 * Builds the "RundumSchutz mobil" chapter of the printed analysis by appending print blocks to
 * m_variantenListe and matching table-of-contents entries to m_inhaltsverzeichnis. Both lists are
 * shared with the rest of the partial class, and the chapter number is derived from the last entry
 * already in the table of contents, so earlier chapters must be added first. Each vehicle or
 * legal-protection recommendation adds a sub-chapter that lists existing contracts, or a
 * placeholder when there are none, followed by its status rows. Accident recommendations are
 * gathered into a single sub-chapter that follows the same pattern.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Druck;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SYRIVO.Net.BL.AnalyseDruck
{
  public partial class BT_AnalyseDruck : BT_VersorgungBasis
  {



    #region Analyse


    /// <summary>
    /// Runs in one pass over the recommendations returned by ErmittleBedarfRundumSchutzMobil. Every
    /// block added here is appended in print order, so both shared lists grow in step.
    /// </summary>
    private void btAnalyseRundumSchutz()
    {

      // The chapter takes the next top-level number after the last table-of-contents entry. For
      // example, a last Nummer1 of 4 gives chapter 5. Last() throws when the list is empty, so at
      // least one entry must already exist.
      int nummerRundumSchutzmobil = m_inhaltsverzeichnis.Last().Nummer1 + 1;
      // Sub-chapter counter, shared by the vehicle/legal sections and the accident section. A
      // running example: chapter 5 with a first sub-chapter gives 5.1.
      int nummer2 = 0;

      // Opens the chapter with a "Banner" block that starts a new page and adds a visible
      // table-of-contents line.
      BT_DruckInfoErweitert teil = new BT_DruckInfoErweitert("Banner");
      teil.VariantenNrInReport = 20;
      teil.VariablenListe = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Nummer", nummerRundumSchutzmobil + "."), new BT_DruckVarWert("Text", "RundumSchutz mobil") };
      teil.BausteinAufNeuerSeite = true;
      teil.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
      {
        Nummer1 = nummerRundumSchutzmobil,
        Inhalt = "RundumSchutz mobil",
        EintragAnzeigen = true
      };

      m_inhaltsverzeichnis.Add(teil.Inhaltsverzeichnis);

      m_variantenListe.Add(teil);

      List<BT_Handlungsempfehlung> alleBedarfeRundumSchutz = new List<BT_Handlungsempfehlung>();
      // A null result is treated like an empty list, so the chapter then contains only the banner.
      List<BT_Handlungsempfehlung> bedarfeRundumSchutz = base.ErmittleBedarfRundumSchutzMobil();

      if (bedarfeRundumSchutz != null)
      {
        alleBedarfeRundumSchutz.AddRange(bedarfeRundumSchutz);
      }


      List<BT_Handlungsempfehlung> bedarfeUnfall = new List<BT_Handlungsempfehlung>();


      // Recommendations without a RisikoSparte are collected here and later printed together in
      // the accident sub-chapter.
      foreach (BT_Handlungsempfehlung item in alleBedarfeRundumSchutz)
      {
        if (item.RisikoSparte == null)
        {
          bedarfeUnfall.Add(item);
        }
      }

      // Called before the status sections are built. Its result is not used in this method.
      ErmittleKundenBedarfUnfall();


      //1.3.Statusampeln

      List<BT_Handlungsempfehlung> allgemeineSparten = new List<BT_Handlungsempfehlung>();

      foreach (BT_Handlungsempfehlung he in alleBedarfeRundumSchutz)
      {

        if (he.RisikoSparte != null)
        {

          // A section is created only when GleichartigeStatusampeln finds nothing for this Sparte
          // among the sections already built. Recommendations that the helper groups together
          // therefore share one section.
          if (BT_AnalyseTools.GleichartigeStatusampeln(allgemeineSparten, (BT_ST_RisikoSparte)he.RisikoSparte).Any() == false)
          {
            StringBuilder sb = new StringBuilder();

            // Chooses the heading text for the table of contents. Sparten not listed here leave
            // the builder empty, so their entry gets an empty Inhalt.
            switch ((BT_ST_RisikoSparte)he.RisikoSparte)
            {
              case BT_ST_RisikoSparte.KFZHaftpflicht:
              case BT_ST_RisikoSparte.KFZHaftpflichtTeilkasko:
              case BT_ST_RisikoSparte.KFZHaftpflichtVollkasko:
                sb.Append("Autoversicherung");
                break;

              case BT_ST_RisikoSparte.MopedHaftpflicht:
              case BT_ST_RisikoSparte.MopedHaftpflichtTeilkasko:
              case BT_ST_RisikoSparte.MopedHaftpflichtVollkasko:
                sb.Append("Mopedversicherung");
                break;

              case BT_ST_RisikoSparte.MotorradHaftpflicht:
              case BT_ST_RisikoSparte.MotorradHaftpflichtTeilkasko:
              case BT_ST_RisikoSparte.MotorradHaftpflichtVollkasko:
                sb.Append("Motorradversicherung");
                break;

              case BT_ST_RisikoSparte.OldtimerHaftpflicht:
              case BT_ST_RisikoSparte.OldtimerHaftpflichtTeilkasko:
              case BT_ST_RisikoSparte.OldtimerHaftpflichtVollkasko:
                sb.Append("Oldtimerversicherung");
                break;
              case BT_ST_RisikoSparte.RechtsschutzPrivat:
              case BT_ST_RisikoSparte.RechtsschutzPrivatBeruf:
              case BT_ST_RisikoSparte.RechtsschutzPrivatBerufVerkehr:
              case BT_ST_RisikoSparte.RechtsschutzVerkehr:
                sb.Append("Rechtsschutzversicherung");
                break;

            }

            BT_DruckInfoErweitert teil2;

            // Supplies the heading block for this Sparte. Its variables are then replaced
            // completely by the numbering list built below.
            HoleAllgemeineInformation(out teil2, (BT_ST_RisikoSparte)he.RisikoSparte);


            nummer2++;

            // Third-level counter, reset for each sub-chapter. With chapter 5 and sub-chapter 1,
            // the heading gets "5.1" and Nummer2 gets "5.1.1".
            int nummer3 = 0;

            //Now euch a new list from variablesand do the variables

            List<BT_DruckVarWert> buffvarianten = new List<BT_DruckVarWert>();

            buffvarianten.Add(new BT_DruckVarWert("Nummer", nummerRundumSchutzmobil + "." + nummer2));
            buffvarianten.Add(new BT_DruckVarWert("Nummer2", nummerRundumSchutzmobil + "." + nummer2 + "." + ++nummer3));

            teil2.VariablenListe = buffvarianten;

            teil2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
            {
              Nummer1 = nummerRundumSchutzmobil,
              Nummer2 = nummer2,
              Inhalt = sb.ToString(),
              EintragAnzeigen = true
            };

            m_inhaltsverzeichnis.Add(teil2.Inhaltsverzeichnis);

            m_variantenListe.Add(teil2);


            //fügt alle Vorhandenen Verträge an den Bericht an

            //Part1

            List<BT_KompositVertrag> vertraege = null;
            List<BT_KfzVertrag> vertraegeKFZ = null;

            // Legal protection fills vertraege, the four vehicle groups fill vertraegeKFZ, and any
            // other Sparte falls back to GetKompositVertraege. At most one of the two lists is
            // filled per recommendation.
            switch ((BT_ST_RisikoSparte)he.RisikoSparte)
            {
              case BT_ST_RisikoSparte.RechtsschutzPrivat:
              case BT_ST_RisikoSparte.RechtsschutzPrivatBeruf:
              case BT_ST_RisikoSparte.RechtsschutzPrivatBerufVerkehr:
              case BT_ST_RisikoSparte.RechtsschutzVerkehr:
                // Only this branch wraps the result in a new list. The other branches keep the
                // list object they receive.
                vertraege = new List<BT_KompositVertrag>(AnalysePartnerDatenKunde.GetRechtsschutzVertraege());
                break;
              case BT_ST_RisikoSparte.KFZHaftpflicht:
              case BT_ST_RisikoSparte.KFZHaftpflichtTeilkasko:
              case BT_ST_RisikoSparte.KFZHaftpflichtVollkasko:
                vertraegeKFZ = AnalysePartnerDatenKunde.GetAutoVertraege();
                break;
              case BT_ST_RisikoSparte.MopedHaftpflicht:
              case BT_ST_RisikoSparte.MopedHaftpflichtTeilkasko:
              case BT_ST_RisikoSparte.MopedHaftpflichtVollkasko:
                vertraegeKFZ = AnalysePartnerDatenKunde.GetMopedVertraege();
                break;
              case BT_ST_RisikoSparte.MotorradHaftpflicht:
              case BT_ST_RisikoSparte.MotorradHaftpflichtTeilkasko:
              case BT_ST_RisikoSparte.MotorradHaftpflichtVollkasko:
                vertraegeKFZ = AnalysePartnerDatenKunde.GetMotorradVertraege();
                break;

              case BT_ST_RisikoSparte.OldtimerHaftpflicht:
              case BT_ST_RisikoSparte.OldtimerHaftpflichtTeilkasko:
              case BT_ST_RisikoSparte.OldtimerHaftpflichtVollkasko:
                vertraegeKFZ = AnalysePartnerDatenKunde.GetOldtimerVertraege();
                break;

              default:
                vertraege = AnalysePartnerDatenKunde.GetKompositVertraege((BT_ST_RisikoSparte)he.RisikoSparte);
                break;
            }


            if (vertraege != null && vertraege.Count > 0)
            {
              int inex = 0;

              foreach (BT_KompositVertrag item in vertraege)
              {
                string x = "";

                // Contracts are labelled "1. ", "2. ", and so on with their Sparte only when there
                // are at least two. A single contract gets an empty label.
                if (vertraege.Count > 1)
                {
                  x = (inex + 1) + ". " + item.ArtID.RisikoSparte();
                }

                FuelleDerzeitigeAbsicherungRisiko(out teil, out buffvarianten, item, inex, x);



                // Only the first contract block receives a number. In the running example that is
                // "5.1.2", and later contracts print without one.
                if (inex == 0)
                {
                  buffvarianten.Add(new BT_DruckVarWert("Nummer", nummerRundumSchutzmobil + "." + nummer2 + "." + ++nummer3));
                }

                teil.VariablenListe = buffvarianten;


                // Contract blocks get table-of-contents entries that stay hidden, which keeps the
                // two shared lists the same length.
                teil.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                  EintragAnzeigen = false,
                  Nummer1 = nummerRundumSchutzmobil
                };

                m_inhaltsverzeichnis.Add(teil.Inhaltsverzeichnis);
                m_variantenListe.Add(teil);

                inex++;
              }
              // Skips the placeholder block below once contracts have been printed.
              goto Part2;
            }

            if (vertraegeKFZ != null && vertraegeKFZ.Count > 0)
            {
              int inex = 0;

              foreach (BT_KfzVertrag item in vertraegeKFZ)
              {
                string x = "";


                if (vertraegeKFZ.Count > 1)
                {
                  x = (inex + 1) + ". " + item.ArtID.RisikoSparte();
                }

                // Follows the same steps as the composite contracts above, but uses the
                // vehicle-specific fill method.
                FuelleDerzeitigeAbsicherungKfz(out teil, out buffvarianten, item, inex, x);

                if (inex == 0)
                {
                  buffvarianten.Add(new BT_DruckVarWert("Nummer", nummerRundumSchutzmobil + "." + nummer2 + "." + ++nummer3));
                }


                teil.VariablenListe = buffvarianten;


                teil.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                  EintragAnzeigen = false,
                  Nummer1 = nummerRundumSchutzmobil
                };

                m_inhaltsverzeichnis.Add(teil.Inhaltsverzeichnis);
                m_variantenListe.Add(teil);

                inex++;
              }

              goto Part2;

            }


            // Reached only when neither contract list has entries. A single "no current coverage"
            // block is filled with a null contract and takes the next number, "5.1.2" in the
            // example.
            FuelleDerzeitigeAbsicherungRisiko(out teil, out buffvarianten, null, 0, "");

            buffvarianten.Add(new BT_DruckVarWert("Nummer", nummerRundumSchutzmobil + "." + nummer2 + "." + ++nummer3));


            teil.VariablenListe = buffvarianten;


            teil.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
            {
              EintragAnzeigen = false,
              Nummer1 = nummerRundumSchutzmobil
            };

            m_inhaltsverzeichnis.Add(teil.Inhaltsverzeichnis);

            m_variantenListe.Add(teil);


            // Both contract paths and the placeholder path meet here before the status rows are
            // added.
            Part2:
            // parrt 1 AUSGABE DERZEITIGE ABSICHERUNG GESCHLOSSEN


            //Statusampel Bewertung
            IEnumerable<BT_Handlungsempfehlung> gleicheSparte = BT_AnalyseTools.GleichartigeStatusampeln(alleBedarfeRundumSchutz, (BT_ST_RisikoSparte)he.RisikoSparte);

            int zeileStatus = 0;
            foreach (BT_Handlungsempfehlung item in gleicheSparte)
            {
              zeileStatus++;
              // Status rows are marked with a NachGross spacing and the first row takes the next
              // number. In the example that is "5.1.3" after one contract block.
              Statusampel(out teil, out buffvarianten, item, 0, BT_BausteinAbstand.NachGross);


              // Follow-up rows call AddDeleteZeile(0, 1) and drop their spacing. They get no
              // number and print straight below the first row.
              if (zeileStatus > 1)
              {
                teil.AddDeleteZeile(0, 1);
                teil.Abstand = BT_BausteinAbstand.KeinAbstand;
              }
              else
              {
                buffvarianten.Add(new BT_DruckVarWert("Nummer", nummerRundumSchutzmobil + "." + nummer2 + "." + ++nummer3));
              }

              
              teil.VariablenListe = buffvarianten;


              teil.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
              {
                EintragAnzeigen = false,
                Nummer1 = nummerRundumSchutzmobil
              };

              m_inhaltsverzeichnis.Add(teil.Inhaltsverzeichnis);

              m_variantenListe.Add(teil);

            }

            // Recording the recommendation here is what stops a later one of the same kind from
            // opening another section.
            allgemeineSparten.Add(he);

          }
        }
        else if (he.Versorungsart != null)
        {
          //unfall
          switch ((BT_ST_Versorgungsart)he.Versorungsart)
          {

            case BT_ST_Versorgungsart.UnfallGruppe:
            case BT_ST_Versorgungsart.Unfall:

              // bedarfeUnfall is set to null after the first accident section is built. A second
              // Unfall or UnfallGruppe recommendation therefore adds nothing.
              if (bedarfeUnfall != null && bedarfeUnfall.Any())
              {
                nummer2++;

                // The accident counter starts at 1. With sub-chapter 2, the heading gets "5.2" and
                // Nummer1 gets "5.2.1". The increment below then makes every contract block
                // "5.2.2".
                int nummer3 = 1;
                teil = new BT_DruckInfoErweitert("Unfall");
                teil.VariantenNrInReport = 102;
             
                //Now euch a new list from variablesand do the variables

                List<BT_DruckVarWert> buffvarianten = new List<BT_DruckVarWert>();


                buffvarianten.Add(new BT_DruckVarWert("Nummer", nummerRundumSchutzmobil + "." + nummer2));
                buffvarianten.Add(new BT_DruckVarWert("Nummer1", nummerRundumSchutzmobil + "." + nummer2 + "." + nummer3));


                teil.VariablenListe = buffvarianten;
                
                teil.Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5;


                teil.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                  Nummer1 = nummerRundumSchutzmobil,
                  Nummer2 = nummer2,
                  Inhalt = "Unfallversicherung",
                  EintragAnzeigen = true
                };


                m_inhaltsverzeichnis.Add(teil.Inhaltsverzeichnis);

                m_variantenListe.Add(teil);


                nummer3++;

                // Existing accident contracts are printed one block each. Contract blocks after
                // the first call AddDeleteZeile(0, 2).
                List<BT_UnfallVertrag> unfallvertraege = AnalysePartnerDatenKunde.AbfrageBestehendeUnfallVertraege();

                if (unfallvertraege != null && unfallvertraege.Count() > 0)
                {
                  int inex = 0;

                  foreach (BT_UnfallVertrag item in unfallvertraege)
                  {
                    FuelleDerzeitigeAbsicherungUnfall(out teil, out buffvarianten, item);

                    if (inex > 0)
                    {
                      teil.AddDeleteZeile(0, 2);
                    }

                    inex++;
                    // The fill method may return null outputs. In that case no block or
                    // table-of-contents entry is added for that contract.
                    if (buffvarianten != null && teil != null)
                    {

                      // Unlike the vehicle path, each accident contract block gets the same
                      // number, because nummer3 is not advanced here.
                      buffvarianten.Add(new BT_DruckVarWert("Nummer", nummerRundumSchutzmobil + "." + nummer2 + "." + nummer3));

                      teil.VariablenListe = buffvarianten;
                      teil.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                      {
                        EintragAnzeigen = false,
                        Nummer1 = nummerRundumSchutzmobil
                      };

                      m_inhaltsverzeichnis.Add(teil.Inhaltsverzeichnis);
                      m_variantenListe.Add(teil);
                    }
                  }
                }
                else
                {

                  // With no accident contracts, a single placeholder block is filled with null,
                  // numbered "5.2.2" in the example.
                  FuelleDerzeitigeAbsicherungUnfall(out teil, out buffvarianten, null);

                  if (buffvarianten != null && teil != null)
                  {

                    buffvarianten.Add(new BT_DruckVarWert("Nummer", nummerRundumSchutzmobil + "." + nummer2 + "." + nummer3));

                    teil.VariablenListe = buffvarianten;
                    teil.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                    {
                      EintragAnzeigen = false,
                      Nummer1 = nummerRundumSchutzmobil
                    };

                    m_inhaltsverzeichnis.Add(teil.Inhaltsverzeichnis);

                    m_variantenListe.Add(teil);
                  }
                }

                //Statusampeln
                int zeileStatus = 0;
                // These are the recommendations without a RisikoSparte, collected at the start.
                // The first row takes "5.2.3" and later rows are joined to it without a number.
                foreach (BT_Handlungsempfehlung item in bedarfeUnfall)
                {
                  zeileStatus++;
                  Statusampel(out teil, out buffvarianten, item, 0, BT_BausteinAbstand.NachGross);

                  if (zeileStatus > 1)
                  {
                    teil.AddDeleteZeile(0, 1);
                    teil.Abstand = BT_BausteinAbstand.KeinAbstand;
                  }
                  else
                  {
                    buffvarianten.Add(new BT_DruckVarWert("Nummer", nummerRundumSchutzmobil + "." + nummer2 + "." + ++nummer3));

                  }

                  
                  teil.VariablenListe = buffvarianten;


                  teil.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                  {
                    EintragAnzeigen = false,
                    Nummer1 = nummerRundumSchutzmobil
                  };


                  m_inhaltsverzeichnis.Add(teil.Inhaltsverzeichnis);

                  m_variantenListe.Add(teil);

                }

                // Clearing the list stops the accident section from being built again for later
                // accident recommendations.
                bedarfeUnfall = null;
              }

              break;
            default:
              break;
          }
        }
      }
    }
    #endregion
  }




}
