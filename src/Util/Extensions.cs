/*
 * Enum helpers: toInt returns the underlying number, and toStringDescription returns the
 * DescriptionAttribute text of the value's named field.
 */
namespace Util.Extensions
{
    using System;
    using System.ComponentModel;

    public static class Extensions
    {
        public static int toInt(this Enum value)
        {
            return Convert.ToInt32(value);
        }

        public static string toStringDescription(this Enum value)
        {
            // A value with no single named field makes GetField return null, and
            // GetCustomAttribute then throws.
            var campo = value.GetType().GetField(value.ToString());
            var descricao = (DescriptionAttribute)Attribute.GetCustomAttribute(campo, typeof(DescriptionAttribute));

            return descricao.Description;
        }
    }
}
