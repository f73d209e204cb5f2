/*
 * Converts configuration values between plain text and the Base64 ciphertext that SecuredString
 * produces. ConvertTo encrypts a string by way of a SecureString, and ConvertFrom decrypts it back
 * into a plain string.
 */
using System;
using System.Configuration;
using SYRIVO.Security.Crypto;

namespace SYRIVO.Security.Configuration
{
    public sealed class SecuredStringConverter : ConfigurationConverterBase
    {
        internal bool IsCompatibleValue(object value, Type targetType)
        {
            if (value != null && value.GetType() != targetType) return false;

            return true;
        }

        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext ctx, Type type)
        {
            return type == typeof(string);
        }

        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext ctx, Type type)
        {
            return type == typeof(string);
        }

        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext ctx, System.Globalization.CultureInfo ci, object value, Type type)
        {
            IsCompatibleValue(value, typeof(string));

            return SecuredString.EncryptString(SecuredString.ToSecureString((string)value));
        }

        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext ctx, System.Globalization.CultureInfo ci, object data)
        {
            // The AES mode used by DecryptString pads with zero bytes, so the decrypted text can
            // end in '\0' characters. TrimEnd removes them, and it also removes any zero
            // characters the original value itself ended with.
            return SecuredString.ToInsecureString(SecuredString.DecryptString((string)data)).TrimEnd('\0');
        }
    }
}
