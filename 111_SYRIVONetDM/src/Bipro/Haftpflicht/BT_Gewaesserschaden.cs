namespace SYRIVO.Net.DM.Bipro.Haftpflicht
{
  using System;
  using System.Collections.Generic;
  using System.Xml;
  using System.Xml.Serialization;
  using System.Runtime.Serialization;

  using SYRIVO.Net.Global;
  using SYRIVO.Net.Global.Serialisierung;
  using SYRIVO.Net.Global.Meldung;
  using SYRIVO.Net.DM.Basis;
  using Datentyp = SYRIVO.Net.DM.Bipro.Datentypen;

/// <summary>
/// 24.03.2010 10:24:25	</summary>
/// <remarks>15.03.2010 17:40:34	</remarks>
  [Serializable()]
  [DataContract()]
  [XmlType(TypeName = "Gewaesserschaden", Namespace = "http://www.bipro.net/namespace/haftpflicht")]
  public class BT_Gewaesserschaden: SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
  {
    #region Datenfelder
    //--- Datenfelder -------------------------
    [XmlIgnore()]
    private System.Nullable<Int32> m_Einbaujahr = null;
    [XmlIgnore()]
    private System.Nullable<bool> m_Trinkwasserschutzgebiet = null;
    [XmlIgnore()]
    private BT_Wagnisanschrift m_Wagnisanschrift = null;
    #endregion
    #region Properties
    //--- Properties --------------------------
    /// <summary>
    /// Gets or sets the Einbaujahr.
    /// </summary>
    /// <value>The Einbaujahr.</value>
    [DataMember()]
    [XmlElement(ElementName = "Einbaujahr", IsNullable = true, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    [BT_Valid(MaxWert = "9999")]
    public System.Nullable<Int32> Einbaujahr
    {
      get { return m_Einbaujahr; }
      set
      {
        System.Nullable<Int32> tmp = m_Einbaujahr;
        System.Nullable<Int32> other = value;
        // Comparing both the value and HasValue makes a switch between null and 0 count as a
        // change, which a value comparison alone would miss.
        if ((tmp.GetValueOrDefault() != other.GetValueOrDefault() || (tmp.HasValue != other.HasValue)))
        {
          // Null needs no check and clears the year.
          if (value != null)
          {
            BT_Exception meldung;
            // BT_ST_Jahr does the year check; BT_Valid on the property declares 9999 as the upper
            // bound.
            if (!Datentyp.BT_ST_Jahr.IsValid(value, out meldung))
              throw meldung;
          }
        }
        // The assignment happens in every case; the check above only guards new non-null values.
        m_Einbaujahr = value;
      }
    }

    /// <summary>
    /// Gets or sets the Trinkwasserschutzgebiet.
    /// </summary>
    /// <value>The Trinkwasserschutzgebiet.</value>
    [DataMember()]
    [XmlElement(ElementName = "Trinkwasserschutzgebiet", IsNullable = true, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public System.Nullable<bool> Trinkwasserschutzgebiet { get { return m_Trinkwasserschutzgebiet; } set { m_Trinkwasserschutzgebiet = value; } }


    /// <summary>
    /// Gets or sets the Wagnisanschrift.
    /// </summary>
    /// <value>The Wagnisanschrift.</value>
    [DataMember()]
    [XmlElement(ElementName = "Wagnisanschrift", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public BT_Wagnisanschrift Wagnisanschrift { get { return m_Wagnisanschrift; } set { m_Wagnisanschrift = value; } }



    #endregion

    #region Konstruktoren
    //--- Konstruktoren -----------------------
    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="BT_Gewaesserschaden"/> Klasse.
    /// </summary>
    public BT_Gewaesserschaden():base()
    {

    }

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="BT_Gewaesserschaden"/> Klasse.
    /// </summary>
    /// <param name="_initFlag">if set to <c>true</c> Objekt wird initialisiert.</param>
    public BT_Gewaesserschaden(bool _initFlag)
      : base(_initFlag)
    {
      if (_initFlag)
        Initialize();
    }
    #endregion

    #region Methoden

    #region Methoden (Override)
    /// <summary>
    /// Initialisierung des Elements <see cref="BT_Gewaesserschaden"/> on Demand.
    /// </summary>
    public override void Initialize()
    {
      // Sample values go through the setters, so the year still passes the BT_ST_Jahr check.
      Einbaujahr = 1;
      Trinkwasserschutzgebiet = false;
      Wagnisanschrift = new BT_Wagnisanschrift(true);

    }
    #endregion
    #endregion
  }
}
