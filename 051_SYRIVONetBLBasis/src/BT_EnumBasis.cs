/*
 * Abstract base holding one enum value, fixed at construction and exposed read-only through Enum.
 */
namespace SYRIVO.Net.BL.Basis
{
    using System;

    public abstract class BT_EnumBasis
    {
        private readonly Enum m_enum;
        public Enum  Enum
        {
            get { return m_enum; }
        }
        protected BT_EnumBasis(Enum _enum)
        {
            this.m_enum = _enum;
        }
    }
}
