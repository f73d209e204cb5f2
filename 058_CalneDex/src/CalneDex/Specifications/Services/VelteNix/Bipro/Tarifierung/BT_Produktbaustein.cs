/*
 * Shared base for the tariff product types: converts a data-model building block and holds the
 * fields it serializes. Initialize copies each field through the property setters, so Bezeichnung
 * and Beginn are validated and can throw. The start time is stored once as a nullable DateTime and
 * exposed in three shapes: the raw value, the serialized Beginn string and the dotted Beginn_Datum
 * string. TKZ and ID pass through ProduktbausteinErweiterung, which creates Erweiterung or
 * converts it to the right extension type when first accessed.
 */
using ns1 = SYRIVO.Net.DM.Bipro.Tarifierung;
using ns2 = SYRIVO.Net.Global.Meldung;
using ns3 = SYRIVO.Net.Global.Serialisierung;
using ns4 = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;
using ns5 = CalneDex.Specifications.Services.VelteNix.Basis;
using ns6 = SYRIVO.Net.DM.Bipro.Datentypen;
using ns7 = CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein;
using ns8 = CalneDex.Specifications.Services.VelteNix.Nvg.Tarifierung;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Tarifierung
{
#region classes
/// <summary>
/// Shared base for products and sales products, holding start date, name, payment frequency,
/// insurer and contributions. TKZ and ID are not serialized directly; they live in the Zendelio
/// extension object.
/// </summary>
[global::System.Serializable]
[global::System.Runtime.Serialization.DataContractAttribute()]
[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="Produktbaustein", Namespace="http://www.bipro.net/namespace/tarifierung")]
public abstract class BT_Produktbaustein 
    : CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein.BT_Objekt
{

    /// <summary>
    /// Amtlich bzw. alt: 3715 und 3092
    /// Standardisiert bzw. neu: /BiproContainer/.../Produktbaustein/Beginn
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    private global::System.Nullable<global::System.DateTime> m_Beginn_DateTime;

    /// <summary>
    /// Amtlich bzw. alt: 3720
    /// Standardisiert bzw. neu: /BiproContainer/.../Produktbaustein/Bezeichnung
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    private string m_Bezeichnung;

    /// <summary>
    /// Amtlich bzw. alt: 4923
    /// Standardisiert bzw. neu: /BiproContainer/.../Produktbaustein/GewuenschteZahlungsweise
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    private global::System.Nullable<ns4.BT_ST_Zahlungsweise> m_GewuenschteZahlungsweise;

    /// <summary>
    /// Amtlich bzw. alt: 4087
    /// Standardisiert bzw. neu: /BiproContainer/.../Produktbaustein/Versicherungsunternehmen
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    private ns7.BT_Versicherungsunternehmen m_Versicherungsunternehmen;

    /// <summary>
    /// Amtlich bzw. alt: 2019
    /// Standardisiert bzw. neu: /BiproContainer/.../Produktbaustein/Beitrag
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    private ns5.BT_List<BT_Beitrag> m_Beitrag;
        
    public BT_Produktbaustein()
        : base()
    {
    }        
    
    /// <summary>
    /// Copies only the shared fields; derived types copy their own fields in their own Initialize.
    /// </summary>
    public BT_Produktbaustein(ns1.BT_Produktbaustein _produktbausteinDM)
        : base()
    {
        this.Initialize(_produktbausteinDM);
    }
    
    /// <summary>
    /// Null model values for Beginn, GewuenschteZahlungsweise, Versicherungsunternehmen and Beitrag
    /// are skipped, so earlier values survive. Bezeichnung, ID and TKZ are assigned
    /// unconditionally, so a null there overwrites the current value.
    /// </summary>
    public void Initialize(ns1.BT_Produktbaustein _produktbausteinDM)
    {
        if(_produktbausteinDM == null) { return; }
        if(_produktbausteinDM.Beginn != null) {this.Beginn = _produktbausteinDM.Beginn;}
        // Goes through the Bezeichnung setter. A non-null name that fails the BT_ST_Text255 check
        // throws out of Initialize, and the remaining fields are not copied.
        this.Bezeichnung = _produktbausteinDM.Bezeichnung;
        // Setting ID goes through ProduktbausteinErweiterung. A completed Initialize therefore
        // always leaves an extension on Erweiterung, even for a model without ID or TKZ. It throws
        // if an existing extension cannot be converted.
        this.ID = _produktbausteinDM.ID;
        this.TKZ = _produktbausteinDM.TKZ;
        if(_produktbausteinDM.Beginn != null) {this.Beginn = _produktbausteinDM.Beginn;}
        // Converted with an explicit cast, not by member name as Sparte is in BT_Produkt.
        if(_produktbausteinDM.GewuenschteZahlungsweise != null) {this.GewuenschteZahlungsweise = (ns4.BT_ST_Zahlungsweise?)_produktbausteinDM.GewuenschteZahlungsweise;}
        // The insurer is wrapped in a new object built from the model's insurer.
        if(_produktbausteinDM.Versicherungsunternehmen != null) {this.Versicherungsunternehmen = new ns7.BT_Versicherungsunternehmen(_produktbausteinDM.Versicherungsunternehmen);}
		if (_produktbausteinDM.Beitrag != null)
		{
			if (this.Beitrag == null)
			{
				this.Beitrag = new ns5.BT_List<BT_Beitrag>();
			}
			// Contributions are appended, so repeated calls accumulate entries.
			foreach(ns1.BT_Beitrag item in _produktbausteinDM.Beitrag)
			{
				this.Beitrag.Add(new BT_Beitrag(item));
			}
		}
    }
        
    /// <summary>
    /// The single backing store for the start time; Beginn and Beginn_Datum both read and write it.
    /// Being excluded from XML, it is serialized only through the Beginn string.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public global::System.Nullable<global::System.DateTime> Beginn_DateTime
    {
        get
        {
            return this.m_Beginn_DateTime;
        }
        set
        {
            this.m_Beginn_DateTime = value;
        }
    }
    
    /// <summary>
    /// Amtlich bzw. alt: 3715 und 3092
    /// Standardisiert bzw. neu: /BiproContainer/.../Produktbaustein/Beginn
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(ElementName="Beginn", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Beginn
    {
        get
        {
            if(this.m_Beginn_DateTime != null)
            {
                global::System.DateTime temp = (global::System.DateTime)this.m_Beginn_DateTime;
                // Minutes are the finest unit kept, so seconds are dropped. The letter T is copied
                // literally, but the colon is the current culture's time separator, so the text
                // depends on culture.
                return temp.ToString("yyyy-MM-ddTHH:mm");
            }
            else
            {
                return null;
            }
        }
        set
        {
            // A null value is ignored and the stored time stays as it was. Beginn cannot be
            // cleared here, only through Beginn_DateTime.
            if(value != null)
            {
                ns2.BT_Exception exception = null;
                // A string rejected by BT_ST_DatumZeit throws the exception that the check hands
                // back.
                if(!ns6.BT_ST_DatumZeit.IsValid(value, out exception))
                {
                    throw exception;
                }
                else
                {
                    global::System.DateTime outDateTime = new global::System.DateTime();
                    // Parsing uses the current culture. If it fails after validation passed, the
                    // stored time stays unchanged and no error is raised.
                    if(global::System.DateTime.TryParse(value, out outDateTime))
                    {
                        this.m_Beginn_DateTime =
                            outDateTime;
                    }
                }
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public string Beginn_Datum
    {
        get
        {
            if(this.m_Beginn_DateTime != null)
            {
                global::System.DateTime temp = (global::System.DateTime)this.m_Beginn_DateTime;
                // The same value as Beginn but day first with dots; the dots and the T are
                // literal.
                return temp.ToString("dd.MM.yyyyTHH:mm");
            }
            else
            {
                return null;
            }
        }
        set
        {
            // The pattern is not anchored and its dots match any character. It only requires two
            // digits, any character, two digits, any character and four digits somewhere in the
            // string, so 21x05x0000 matches. Regex.IsMatch throws ArgumentNullException for null,
            // so this setter does not accept null.
            global::System.Text.RegularExpressions.Regex regex = new global::System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
            if(regex.IsMatch(value))
            {
                global::System.DateTime outDateTime = new global::System.DateTime();
                // Text that passes the pattern but not TryParse leaves the stored time unchanged
                // without an error.
                if(global::System.DateTime.TryParse(value, out outDateTime))
                {
                    this.m_Beginn_DateTime =
                        outDateTime;
                }
            }
        }
    }
    /// <summary>
    /// Amtlich bzw. alt: 3720
    /// Standardisiert bzw. neu: /BiproContainer/.../Produktbaustein/Bezeichnung
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(ElementName="Bezeichnung", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [ns3.BT_ValidAttribute(MaxLaenge = "255", MinLaenge = "0")]
    public string Bezeichnung
    {
        get
        {
            return this.m_Bezeichnung;
        }
        set
        {
            ns2.BT_Exception exception = null;
            // Validation runs only for a changed, non-null value. Null is always accepted, and
            // reassigning the current value skips the check.
            if((this.m_Bezeichnung != value)
                && (value != null)
                && (ns4.BT_ST_Text255.IsValid(value,out exception) == false))
            {
                throw exception;
            }
            this.m_Bezeichnung =
                value;
        }
    }
    /// <summary>
    /// Amtlich bzw. alt: 4923
    /// Standardisiert bzw. neu: /BiproContainer/.../Produktbaustein/GewuenschteZahlungsweise
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(ElementName="GewuenschteZahlungsweise", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public ns4.BT_ST_Zahlungsweise? GewuenschteZahlungsweise
    {
        get
        {
            return this.m_GewuenschteZahlungsweise;
        }
        set
        {
            this.m_GewuenschteZahlungsweise =
                value;
        }
    }

    /// <summary>
    /// Amtlich bzw. alt: 4087
    /// Standardisiert bzw. neu: /BiproContainer/.../Produktbaustein/Versicherungsunternehmen
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(ElementName="Versicherungsunternehmen", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public ns7.BT_Versicherungsunternehmen Versicherungsunternehmen
    {
        get
        {
            return this.m_Versicherungsunternehmen;
        }
        set
        {
            this.m_Versicherungsunternehmen = value;
        }
    }
    /// <summary>
    /// Amtlich bzw. alt: 2019
    /// Standardisiert bzw. neu: /BiproContainer/.../Produktbaustein/Beitrag
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(ElementName="Beitrag", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public ns5.BT_List<BT_Beitrag> Beitrag
    {
        get
        {
            if(this.m_Beitrag == null)
            {
                this.m_Beitrag =
                    new ns5.BT_List<BT_Beitrag>();
            }
            return this.m_Beitrag;
        }
        set
        {
            this.m_Beitrag = value;
        }
    }

#region Erweiterung

    /// <summary>
    /// Makes sure Erweiterung is a Zendelio BT_ProduktbausteinErweiterung. An extension of another
    /// type is converted through Clone and replaces the stored one. The check that follows throws
    /// when that conversion yields null.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    private ns8.BT_ProduktbausteinErweiterung ProduktbausteinErweiterung
    {
        get
        {
            // Because of this, reading TKZ or ID on an object without an extension attaches a new
            // BT_ProduktbausteinErweiterung to Erweiterung.
            if(this.Erweiterung == null)
            {
                this.Erweiterung = new
                    ns8.BT_ProduktbausteinErweiterung();
            }
            ns8.BT_ProduktbausteinErweiterung produktbausteinErweiterung = this.Erweiterung as ns8.BT_ProduktbausteinErweiterung;
            if(produktbausteinErweiterung == null)
            {
                produktbausteinErweiterung = (ns8.BT_ProduktbausteinErweiterung)this.Erweiterung.Clone(typeof(ns8.BT_ProduktbausteinErweiterung));
                // The converted clone replaces the stored extension, so later reads find the right
                // type and skip cloning.
                if(produktbausteinErweiterung != null) { this.Erweiterung = produktbausteinErweiterung; }
            }			
			if (produktbausteinErweiterung == null)
			{
				throw new ns2.BT_Exception(SYRIVO.Net.Global.BT_Singleton<ns2.BT_MeldungsFactory>.Instance.GetBT_Meldung(ns2.BT_ST_Meldungsart.E, null, string.Format("FalscheErweiterung {0}", this.Erweiterung.GetType().Name)));
			}
            return produktbausteinErweiterung;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    [ns3.BT_Valid(MaxLaenge="12", MinLaenge = "0")]
    public string TKZ
    {
        get
        {
            // The BT_Valid length limits are only declared here; the accessors pass values
            // straight to and from the extension.
            return this.ProduktbausteinErweiterung.TKZ;
        }
        set
        {
            this.ProduktbausteinErweiterung.TKZ = value;
        }
    }        

    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    [ns3.BT_Valid(MinLaenge = "1")]
    public string ID
    {
        get
        {
            return this.ProduktbausteinErweiterung.ID;
        }
        set
        {
            this.ProduktbausteinErweiterung.ID = value;
        }
    }
#endregion
}
#endregion
}
