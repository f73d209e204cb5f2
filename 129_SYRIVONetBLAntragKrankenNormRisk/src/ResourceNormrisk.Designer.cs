namespace SYRIVO.Net.BL.AntragKranken.NormRisk {
    /// <summary>
    ///   Strongly typed access to the NormRisk request templates in ResourceNormrisk.resx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceNormrisk {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ResourceNormrisk() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.BL.AntragKranken.NormRisk.ResourceNormrisk", typeof(ResourceNormrisk).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Request template: AuswahlTemplate.
        /// </summary>
        internal static string AuswahlTemplate {
            get {
                return ResourceManager.GetString("AuswahlTemplate", resourceCulture);
            }
        }

        /// <summary>
        ///   Request template: GesundheitsfragenTemplate.
        /// </summary>
        internal static string GesundheitsfragenTemplate {
            get {
                return ResourceManager.GetString("GesundheitsfragenTemplate", resourceCulture);
            }
        }

        /// <summary>
        ///   Request template: SucheTemplate.
        /// </summary>
        internal static string SucheTemplate {
            get {
                return ResourceManager.GetString("SucheTemplate", resourceCulture);
            }
        }

        /// <summary>
        ///   Request template: WissensbasisAnfrageBerufTemplate.
        /// </summary>
        internal static string WissensbasisAnfrageBerufTemplate {
            get {
                return ResourceManager.GetString("WissensbasisAnfrageBerufTemplate", resourceCulture);
            }
        }

        /// <summary>
        ///   Request template: WissensbasisAnfrageVertragspartnerGvTemplate.
        /// </summary>
        internal static string WissensbasisAnfrageVertragspartnerGvTemplate {
            get {
                return ResourceManager.GetString("WissensbasisAnfrageVertragspartnerGvTemplate", resourceCulture);
            }
        }

        /// <summary>
        ///   Request template: WissensbasisAnfrageVpTemplate.
        /// </summary>
        internal static string WissensbasisAnfrageVpTemplate {
            get {
                return ResourceManager.GetString("WissensbasisAnfrageVpTemplate", resourceCulture);
            }
        }

        /// <summary>
        ///   Request template: WissensbasisAnfrageVpTemplateFuerTA.
        /// </summary>
        internal static string WissensbasisAnfrageVpTemplateFuerTA {
            get {
                return ResourceManager.GetString("WissensbasisAnfrageVpTemplateFuerTA", resourceCulture);
            }
        }
    }
}
