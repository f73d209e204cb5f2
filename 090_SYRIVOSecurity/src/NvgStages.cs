namespace SYRIVO.Security {
    /// <summary>Specialized NvgStages.</summary>
    public enum NvgStages {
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
    } // enum NvgStages
} // namespace SYRIVO.Security
