namespace SYRIVO.Security {
    /// <summary>Specialized ZendelioStages.</summary>
    public enum ZendelioStages {
        /// <summary>Test</summary>
        Test,

        /// <summary>Vorprod</summary>
        Vorprod,

        /// <summary>Prod</summary>
        Prod,

        /// <summary>Prod MAID-Only.</summary>
        ProdIntern,

        /// <summary>Vorprod MAId-Only.</summary>
        VorprodIntern,

        /// <summary>Test MAID-Only.</summary>
        TestIntern
    } // enum ZendelioStages
} // namespace SYRIVO.Security
