/*
 * Reads attributes attached to enum members through reflection. The value's member name is looked
 * up, then that member's field, and then an attribute of the requested type on that field. The
 * display-name and description helpers both use this lookup; when it finds nothing they fall back
 * to ToString or to null.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace UiPath.Shared.Extensions
{
    internal static class EnumExtensions
    {
        public static string GetDisplayName(this Enum value)
        {
            return TryGetAttribute(value, out DisplayNameAttribute attribute) ? attribute.DisplayName : value.ToString();
        }

        public static string GetDescription(this Enum value)
        {
            return TryGetAttribute(value, out DescriptionAttribute attributes) ? attributes.Description : null;
        }

        public static bool TryGetAttribute<T>(this Enum value, out T attribute) where T : Attribute
        {
            var enumType = value.GetType();
            // A value that matches no single named member, such as a combination of flags, gets a
            // null name here, so the method returns false and the caller's fallback is used.
            var name = Enum.GetName(enumType, value);

            if (!string.IsNullOrWhiteSpace(name))
            {
                var f = enumType.GetField(name);
                if (f != null &&
                    Attribute.GetCustomAttribute(f, typeof(T)) is T attributeValue)
                {
                    attribute = attributeValue;
                    return true;
                }
            }

            attribute = default;
            return false;
        }

        public static EnumType[] GetValues<EnumType> () where EnumType: struct, Enum => (EnumType[])Enum.GetValues(typeof(EnumType));
    }
}
