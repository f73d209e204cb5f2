/*
 * Answers liability questions about a BT_SUHVersicherung product. It finds the coverage with the
 * liability type code through the base class, then resolves that coverage's insured risks. Each
 * risk holds only an activity ID, which the application access looks up and casts to
 * BT_Haftpflichtwagnis. The household size is taken from the policyholder held by the same
 * application access.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Haftpflicht;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Haftpflicht;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;

namespace OBRENIX.Businesslogik.BiPROZugriff.Haftpflicht
{
     public class BiPROZugriffHaftpflicht : Allgemein.BiPROZugriffSUHProdukt, IBiPROZugriffHaftpflicht
     {
          /// <summary>
          /// All three arguments are passed unchanged to the base class. The lookups below rely on
          /// the application access being available there as TaaZugriff.
          /// </summary>
          public BiPROZugriffHaftpflicht(BT_SUHVersicherung produktDaten, IBiPROZugriffTAA antragsZugriff, BT_Verkaufsprodukt verkaufsprodukt)
               : base(produktDaten, antragsZugriff, verkaufsprodukt)
          {
               
          }

          /// <summary>
          /// The result is true as soon as any insured risk of the liability coverage has a Privat
          /// part. It is false when there is no such coverage or when no risk matches.
          /// </summary>
          public bool IstPrivatHaftpflicht()
          {
               // Privat and dog liability both look only at the coverage with type
               // Haftpflicht_0401. Risks under other coverage types are not examined.
               IBiPROZugriffKompositDeckung hpDeckung = GetDeckungMitArtId(BT_EnumDeckungBasis.Haftpflicht_0401);
               if (hpDeckung == null)
                    return false;
               foreach (var wagnis in hpDeckung.GetVersicherteWagnisse())
               {
                    if (GetHaftpflichtWagnis(wagnis.AktivitaetID).Privat != null)
                    {
                         return true;
                    }
               }
               return false;
          }

          /// <summary>
          /// A match needs both a Tierhalter part and the dog risk type on the same risk. A risk
          /// with an owner part but another risk type does not count.
          /// </summary>
          public bool IstHundeHaftpflicht()
          {
               IBiPROZugriffKompositDeckung hpDeckung = GetDeckungMitArtId(BT_EnumDeckungBasis.Haftpflicht_0401);
               if (hpDeckung == null)
               {
                    return false;
               }
               foreach (var wagnis in hpDeckung.GetVersicherteWagnisse())
               {
                    // The risk type is taken from the risk being looped over.
                    if (GetHaftpflichtWagnis(wagnis.AktivitaetID).Tierhalter != null && GetHaftpflichtWagnis(wagnis.AktivitaetID).Wagnisart == BT_EnumWagnisartBasis.HundMengeneinheitAnzahl_3001)
                    {
                         return true;
                    }
               }
               return false;
          }

          /// <summary>
          /// The as cast returns null when the activity with this ID is not a BT_Haftpflichtwagnis.
          /// </summary>
          internal BT_Haftpflichtwagnis GetHaftpflichtWagnis(string id)
          {
               return TaaZugriff.GetAktivitätMitId(id) as BT_Haftpflichtwagnis;
          }

          public BT_EnumWagnisartBasis GetHaftpflichtWagnisArt()
          {
               // The null-conditional yields null both when no liability risk is found and when
               // that risk has no Wagnisart.
               return GetWagnis()?.Wagnisart;
          }

          internal BT_Haftpflichtwagnis GetWagnis()
          {
               return GetWagnisMitArtId(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumDeckungBasis.Haftpflicht_0401);
          }

          public BT_Haftpflichtwagnis GetWagnisMitArtId(BT_EnumDeckungBasis deckungsArt)
          {
               IBiPROZugriffKompositDeckung deckung = GetDeckungMitArtId(deckungsArt);
               if (deckung == null) return null;
               // An empty risk list returns null here, so GetWagnisFürDeckung never indexes into
               // an empty list from this path.
               if (deckung.GetVersicherteWagnisse().Count < 1) return null;
               return GetWagnisFürDeckung(deckung);
          }

          public BT_Haftpflichtwagnis GetWagnisFürDeckung(IBiPROZugriffKompositDeckung deckung)
          {
               // Only the first insured risk is used. For example, a coverage with three risks
               // resolves to the activity of the risk at index 0.
               return GetHaftpflichtWagnis(deckung.GetVersicherteWagnisse()[0].AktivitaetID);
          }

          /// <summary>
          /// Null when there is no policyholder as a person or the person has no household.
          /// </summary>
          public BT_EnumHaushaltsartBasis GetHaushaltsgröße()
          {
               // Only a policyholder that is a person is considered, because the household is read
               // from BT_Person.
               BT_Person VN = TaaZugriff.GetVersicherungsnehmerAlsPerson();
               if (VN != null)
               {
                    BT_Haushalt haushalt = VN.Haushalt;
                    return haushalt?.Haushaltsart;
               }
               return null;
          }
     }
}
