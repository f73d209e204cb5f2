/*
 * Two-way conversion contract implemented by the converters here.
 */
namespace SYRIVO.Net.BL.MELTENEX
{
    public abstract class ConverterBase<FromType, ToType>
    {
        public abstract ToType Convert(FromType name);

        public abstract FromType ConvertBack(ToType name);
    }
}
