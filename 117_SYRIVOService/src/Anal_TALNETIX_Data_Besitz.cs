/*
 * Serializable record of housing and ownership details: rent or ownership flags, building type and
 * value, living area, tank volume, build year and sum, rented property types, animals, vehicles,
 * boats, Jagd and hobbies. Yes/no questions are stored as separate _J and _N booleans. The class
 * does not keep them mutually exclusive, so both or neither may be true and readers must decide
 * how to treat that.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SYRIVO.Service
{
  [DataContract]
  public class Anal_TALNETIX_Data_Besitz
  {
    [DataMember]
    public System.Guid _id { get; set; }
    [DataMember]
    public Boolean Wohn_Miete { get; set; }
    [DataMember]
    public Boolean Wohn_Eigentum { get; set; }
    [DataMember]
    public string Wohn_Gebaeude_Typ { get; set; }
    [DataMember]
    public string Wohn_Gebaeude_WertTyp { get; set; }
    [DataMember]
    public decimal Wohn_Gebaeude_Wert { get; set; }
    [DataMember]
    public decimal Wohn_Wohnflaeche { get; set; }
    [DataMember]
    public Boolean Wohn_OEltank_J { get; set; }
    [DataMember]
    public Boolean Wohn_OEltank_N { get; set; }
    [DataMember]
    public decimal Wohn_OEltank_Liter { get; set; }
    [DataMember]
    public Boolean Wohn_Neubau_J { get; set; }
    [DataMember]
    public Boolean Wohn_Neubau_N { get; set; }
    /// <summary>
    /// Nullable, so it can say that no year was given, unlike the other decimals, which default to
    /// 0.
    /// </summary>
    [DataMember]
    public decimal? Wohn_Neubau_Jahr { get; set; }
    [DataMember]
    public decimal Wohn_Bausumme { get; set; }
    [DataMember]
    public Boolean Eigentum_VermieteteImmo_J { get; set; }
    [DataMember]
    public Boolean Eigentum_VermieteteImmo_N { get; set; }
    /// <summary>
    /// Although marked Obsolete, it is still a DataMember, so it is still sent and received beside
    /// the list form below.
    /// </summary>
    [Obsolete]
    [DataMember]
    public string Eigentum_VermieteteImmo_Typ { get; set; }
    [DataMember]
    public List<string> Eigentum_VermieteteImmo_Lst_Typ { get; set; }
    [DataMember]
    public Boolean Eigentum_Pferd { get; set; }
    [DataMember]
    public Boolean Eigentum_Hund { get; set; }
    [DataMember]
    public Boolean Eigentum_Segelboot { get; set; }
    [DataMember]
    public Boolean Eigentum_Motorboot { get; set; }
    [DataMember]
    public Boolean Eigentum_Auto { get; set; }
    [DataMember]
    public Boolean Eigentum_Oldtimer { get; set; }
    [DataMember]
    public Boolean Eigentum_Motorrad { get; set; }
    [DataMember]
    public Boolean Eigentum_Moped { get; set; }
    [DataMember]
    public Boolean Eigentum_Jagd_J { get; set; }
    [DataMember]
    public Boolean Eigentum_Jagd_N { get; set; }
    [DataMember]
    public Boolean Eigentum_Hobbys_J { get; set; }
    [DataMember]
    public string Eigentum_Hobbys { get; set; }
    /// <summary>
    /// Deserialization skips this constructor, so the empty list and the "Heutiger Wert" default
    /// apply only to instances created in code.
    /// </summary>
    public Anal_TALNETIX_Data_Besitz()
    {
      _id = Guid.NewGuid();
      Eigentum_VermieteteImmo_Lst_Typ = new List<string>();
      Wohn_Gebaeude_WertTyp = "Heutiger Wert";
    }
  }
}
