/*
 * Configuration section with three required string settings, one table path and two schedule
 * values, each stored and read through the base class indexer under its attribute name.
 */
using System;
using System.Configuration;


using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Net.BL.Kranken {
  class BT_KrankenKonfiguration: BT_BasisKonfiguration {
    #region Properties
    #region Tabellenpfad und Termine

    [ConfigurationProperty("KvTabellenPfad", IsRequired = true)]
    public string KvTabellenPfad {
      get { return (string)this["KvTabellenPfad"]; }
      set { this["KvTabellenPfad"] = value; }
    }

    /// <summary>
    /// IsRequired makes configuration loading throw when the attribute is missing; the value is
    /// returned as raw text without parsing.
    /// </summary>
    [ConfigurationProperty("BapTermin", IsRequired = true)]
    public string BapTermin {
      get { return (String)this["BapTermin"]; }
      set { this["BapTermin"] = value; }
    }

    [ConfigurationProperty("BapTerminPflege", IsRequired = true)]
    public string BapTerminPflege {
      get { return (String)this["BapTerminPflege"]; }
      set { this["BapTerminPflege"] = value; }
    }
    #endregion Tabellenpfad und Termine

    #endregion Properties
  }
}
