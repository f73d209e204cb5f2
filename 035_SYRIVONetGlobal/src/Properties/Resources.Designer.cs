namespace SYRIVO.Net.Global.Properties
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    public class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("SYRIVO.Net.Global.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string BiproAllgemeinNamensraum { get { return ResourceManager.GetString("BiproAllgemeinNamensraum", resourceCulture); } }
        public static string BiproAllgemeinPraefix { get { return ResourceManager.GetString("BiproAllgemeinPraefix", resourceCulture); } }
        public static string BiproAllgemeinXmlNamensraum { get { return ResourceManager.GetString("BiproAllgemeinXmlNamensraum", resourceCulture); } }
        public static string BiproAnalyseNamensraum { get { return ResourceManager.GetString("BiproAnalyseNamensraum", resourceCulture); } }
        public static string BiproAnalysePraefix { get { return ResourceManager.GetString("BiproAnalysePraefix", resourceCulture); } }
        public static string BiproAnalyseXmlNamensraum { get { return ResourceManager.GetString("BiproAnalyseXmlNamensraum", resourceCulture); } }
        public static string BiproDatentypenNamensraum { get { return ResourceManager.GetString("BiproDatentypenNamensraum", resourceCulture); } }
        public static string BiproDatentypenPraefix { get { return ResourceManager.GetString("BiproDatentypenPraefix", resourceCulture); } }
        public static string BiproDatentypenXmlNamensraum { get { return ResourceManager.GetString("BiproDatentypenXmlNamensraum", resourceCulture); } }
        public static string BiproFahrzeugNamensraum { get { return ResourceManager.GetString("BiproFahrzeugNamensraum", resourceCulture); } }
        public static string BiproFahrzeugPraefix { get { return ResourceManager.GetString("BiproFahrzeugPraefix", resourceCulture); } }
        public static string BiproFahrzeugXmlNamensraum { get { return ResourceManager.GetString("BiproFahrzeugXmlNamensraum", resourceCulture); } }
        public static string BiproHaftpflichtNamensraum { get { return ResourceManager.GetString("BiproHaftpflichtNamensraum", resourceCulture); } }
        public static string BiproHaftpflichtPraefix { get { return ResourceManager.GetString("BiproHaftpflichtPraefix", resourceCulture); } }
        public static string BiproHaftpflichtXmlNamensraum { get { return ResourceManager.GetString("BiproHaftpflichtXmlNamensraum", resourceCulture); } }
        public static string BiproKompositGewerbeNamensraum { get { return ResourceManager.GetString("BiproKompositGewerbeNamensraum", resourceCulture); } }
        public static string BiproKompositGewerbePraefix { get { return ResourceManager.GetString("BiproKompositGewerbePraefix", resourceCulture); } }
        public static string BiproKompositGewerbeXmlNamensraum { get { return ResourceManager.GetString("BiproKompositGewerbeXmlNamensraum", resourceCulture); } }
        public static string BiproKompositNamensraum { get { return ResourceManager.GetString("BiproKompositNamensraum", resourceCulture); } }
        public static string BiproKompositPraefix { get { return ResourceManager.GetString("BiproKompositPraefix", resourceCulture); } }
        public static string BiproKompositXmlNamensraum { get { return ResourceManager.GetString("BiproKompositXmlNamensraum", resourceCulture); } }
        public static string BiproKraftfahrtNamensraum { get { return ResourceManager.GetString("BiproKraftfahrtNamensraum", resourceCulture); } }
        public static string BiproKraftfahrtPraefix { get { return ResourceManager.GetString("BiproKraftfahrtPraefix", resourceCulture); } }
        public static string BiproKraftfahrtXmlNamensraum { get { return ResourceManager.GetString("BiproKraftfahrtXmlNamensraum", resourceCulture); } }
        public static string BiproKrankenNamensraum { get { return ResourceManager.GetString("BiproKrankenNamensraum", resourceCulture); } }
        public static string BiproKrankenPraefix { get { return ResourceManager.GetString("BiproKrankenPraefix", resourceCulture); } }
        public static string BiproKrankenXmlNamensraum { get { return ResourceManager.GetString("BiproKrankenXmlNamensraum", resourceCulture); } }
        public static string BiproLebenNamensraum { get { return ResourceManager.GetString("BiproLebenNamensraum", resourceCulture); } }
        public static string BiproLebenPraefix { get { return ResourceManager.GetString("BiproLebenPraefix", resourceCulture); } }
        public static string BiproLebenXmlNamensraum { get { return ResourceManager.GetString("BiproLebenXmlNamensraum", resourceCulture); } }
        public static string BiproPartnerNamensraum { get { return ResourceManager.GetString("BiproPartnerNamensraum", resourceCulture); } }
        public static string BiproPartnerPraefix { get { return ResourceManager.GetString("BiproPartnerPraefix", resourceCulture); } }
        public static string BiproPartnerXmlNamensraum { get { return ResourceManager.GetString("BiproPartnerXmlNamensraum", resourceCulture); } }
        public static string BiproSachenNamensraum { get { return ResourceManager.GetString("BiproSachenNamensraum", resourceCulture); } }
        public static string BiproSachenPraefix { get { return ResourceManager.GetString("BiproSachenPraefix", resourceCulture); } }
        public static string BiproSachenXmlNamensraum { get { return ResourceManager.GetString("BiproSachenXmlNamensraum", resourceCulture); } }
        public static string BiproSachNamensraum { get { return ResourceManager.GetString("BiproSachNamensraum", resourceCulture); } }
        public static string BiproSachPraefix { get { return ResourceManager.GetString("BiproSachPraefix", resourceCulture); } }
        public static string BiproSachXmlNamensraum { get { return ResourceManager.GetString("BiproSachXmlNamensraum", resourceCulture); } }
        public static string BiproTarifierungNamensraum { get { return ResourceManager.GetString("BiproTarifierungNamensraum", resourceCulture); } }
        public static string BiproTarifierungPraefix { get { return ResourceManager.GetString("BiproTarifierungPraefix", resourceCulture); } }
        public static string BiproTarifierungXmlNamensraum { get { return ResourceManager.GetString("BiproTarifierungXmlNamensraum", resourceCulture); } }
        public static string BiproUnfallNamensraum { get { return ResourceManager.GetString("BiproUnfallNamensraum", resourceCulture); } }
        public static string BiproUnfallPraefix { get { return ResourceManager.GetString("BiproUnfallPraefix", resourceCulture); } }
        public static string BiproUnfallXmlNamensraum { get { return ResourceManager.GetString("BiproUnfallXmlNamensraum", resourceCulture); } }
        public static string BT_EnumTypAttributeFehlt { get { return ResourceManager.GetString("BT_EnumTypAttributeFehlt", resourceCulture); } }
        public static string DatenUnvollstaendig { get { return ResourceManager.GetString("DatenUnvollstaendig", resourceCulture); } }
        public static string DatenUnvollstaendig1 { get { return ResourceManager.GetString("DatenUnvollstaendig1", resourceCulture); } }
        public static string EnumMemberAttributeFehlt { get { return ResourceManager.GetString("EnumMemberAttributeFehlt", resourceCulture); } }
        public static string FalscherTyp { get { return ResourceManager.GetString("FalscherTyp", resourceCulture); } }
        public static string FalscherXsiNamensraum { get { return ResourceManager.GetString("FalscherXsiNamensraum", resourceCulture); } }
        public static string FehlenderNamespaceUndAssembly { get { return ResourceManager.GetString("FehlenderNamespaceUndAssembly", resourceCulture); } }
        public static string FehlenenderEnummember { get { return ResourceManager.GetString("FehlenenderEnummember", resourceCulture); } }
        public static string LokalerNamensraumFehlt { get { return ResourceManager.GetString("LokalerNamensraumFehlt", resourceCulture); } }
        public static string MimeXmlNamensraum { get { return ResourceManager.GetString("MimeXmlNamensraum", resourceCulture); } }
        public static string MimeXmlPraefix { get { return ResourceManager.GetString("MimeXmlPraefix", resourceCulture); } }
        public static string NvgAllgemeinNamensraum { get { return ResourceManager.GetString("NvgAllgemeinNamensraum", resourceCulture); } }
        public static string NvgAllgemeinPraefix { get { return ResourceManager.GetString("NvgAllgemeinPraefix", resourceCulture); } }
        public static string NvgAllgemeinXmlNamensraum { get { return ResourceManager.GetString("NvgAllgemeinXmlNamensraum", resourceCulture); } }
        public static string NvgHaftpflichtNamensraum { get { return ResourceManager.GetString("NvgHaftpflichtNamensraum", resourceCulture); } }
        public static string NvgHaftpflichtPraefix { get { return ResourceManager.GetString("NvgHaftpflichtPraefix", resourceCulture); } }
        public static string NvgHaftpflichtXmlNamensraum { get { return ResourceManager.GetString("NvgHaftpflichtXmlNamensraum", resourceCulture); } }
        public static string NvgKompositNamensraum { get { return ResourceManager.GetString("NvgKompositNamensraum", resourceCulture); } }
        public static string NvgKompositPraefix { get { return ResourceManager.GetString("NvgKompositPraefix", resourceCulture); } }
        public static string NvgKompositXmlNamensraum { get { return ResourceManager.GetString("NvgKompositXmlNamensraum", resourceCulture); } }
        public static string NvgKraftfahrtNamensraum { get { return ResourceManager.GetString("NvgKraftfahrtNamensraum", resourceCulture); } }
        public static string NvgKraftfahrtPraefix { get { return ResourceManager.GetString("NvgKraftfahrtPraefix", resourceCulture); } }
        public static string NvgKraftfahrtXmlNamensraum { get { return ResourceManager.GetString("NvgKraftfahrtXmlNamensraum", resourceCulture); } }
        public static string NvgKrankenNamensraum { get { return ResourceManager.GetString("NvgKrankenNamensraum", resourceCulture); } }
        public static string NvgKrankenPraefix { get { return ResourceManager.GetString("NvgKrankenPraefix", resourceCulture); } }
        public static string NvgKrankenXmlNamensraum { get { return ResourceManager.GetString("NvgKrankenXmlNamensraum", resourceCulture); } }
        public static string NvgLebenNamensraum { get { return ResourceManager.GetString("NvgLebenNamensraum", resourceCulture); } }
        public static string NvgLebenPraefix { get { return ResourceManager.GetString("NvgLebenPraefix", resourceCulture); } }
        public static string NvgLebenXmlNamensraum { get { return ResourceManager.GetString("NvgLebenXmlNamensraum", resourceCulture); } }
        public static string NvgPartnerNamensraum { get { return ResourceManager.GetString("NvgPartnerNamensraum", resourceCulture); } }
        public static string NvgPartnerPraefix { get { return ResourceManager.GetString("NvgPartnerPraefix", resourceCulture); } }
        public static string NvgPartnerXmlNamensraum { get { return ResourceManager.GetString("NvgPartnerXmlNamensraum", resourceCulture); } }
        public static string NvgRechtsschutzNamensraum { get { return ResourceManager.GetString("NvgRechtsschutzNamensraum", resourceCulture); } }
        public static string NvgRechtsschutzPraefix { get { return ResourceManager.GetString("NvgRechtsschutzPraefix", resourceCulture); } }
        public static string NvgRechtsschutzXmlNamensraum { get { return ResourceManager.GetString("NvgRechtsschutzXmlNamensraum", resourceCulture); } }
        public static string NvgSachenNamensraum { get { return ResourceManager.GetString("NvgSachenNamensraum", resourceCulture); } }
        public static string NvgSachenPraefix { get { return ResourceManager.GetString("NvgSachenPraefix", resourceCulture); } }
        public static string NvgSachenXmlNamensraum { get { return ResourceManager.GetString("NvgSachenXmlNamensraum", resourceCulture); } }
        public static string NvgSachNamensraum { get { return ResourceManager.GetString("NvgSachNamensraum", resourceCulture); } }
        public static string NvgSachPraefix { get { return ResourceManager.GetString("NvgSachPraefix", resourceCulture); } }
        public static string NvgSachXmlNamensraum { get { return ResourceManager.GetString("NvgSachXmlNamensraum", resourceCulture); } }
        public static string NvgTarifierungNamensraum { get { return ResourceManager.GetString("NvgTarifierungNamensraum", resourceCulture); } }
        public static string NvgTarifierungPraefix { get { return ResourceManager.GetString("NvgTarifierungPraefix", resourceCulture); } }
        public static string NvgTarifierungXmlNamensraum { get { return ResourceManager.GetString("NvgTarifierungXmlNamensraum", resourceCulture); } }
        public static string NvgUnfallNamensraum { get { return ResourceManager.GetString("NvgUnfallNamensraum", resourceCulture); } }
        public static string NvgUnfallPraefix { get { return ResourceManager.GetString("NvgUnfallPraefix", resourceCulture); } }
        public static string NvgUnfallXmlNamensraum { get { return ResourceManager.GetString("NvgUnfallXmlNamensraum", resourceCulture); } }
        public static string PropertyNichtGefunden { get { return ResourceManager.GetString("PropertyNichtGefunden", resourceCulture); } }
        public static string XmlElementNichtVorhanden { get { return ResourceManager.GetString("XmlElementNichtVorhanden", resourceCulture); } }
        public static string XmlTypNichtVorhanden { get { return ResourceManager.GetString("XmlTypNichtVorhanden", resourceCulture); } }
        public static string XsiXmlNamensraum { get { return ResourceManager.GetString("XsiXmlNamensraum", resourceCulture); } }
        public static string XsiXmlPraefix { get { return ResourceManager.GetString("XsiXmlPraefix", resourceCulture); } }
    }
}
