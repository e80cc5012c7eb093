/*
 * Pairs an enum value with a display label and an optional description, both read from attributes
 * on the enum field. The static helpers build these pairs by reflection, one per value. Equality
 * compares all three parts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace UiPath.Shared
{
    public class LocalizedEnum : IEquatable<LocalizedEnum>
    {
        public string Name { get; }

        public Enum Value { get; }

        public string Description { get; set; }

        /// <summary>
        /// Rejects a null or whitespace name and a null value, so every instance has both; the
        /// description may stay null.
        /// </summary>
        protected internal LocalizedEnum(string name, Enum value, string description = null)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            Name = name;
            Value = value;
            this.Description = description;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is LocalizedEnum localizedValue))
            {
                return false;
            }
            return Equals(localizedValue);
        }

        /// <summary>
        /// Hashes only Value. Objects that are equal share the same Value, so they also share the
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public bool Equals(LocalizedEnum other)
        {
            if (other is null)
            {
                return false;
            }
            // Two entries with the same enum value but different labels or descriptions are not
            // equal.
            return other.Value.Equals(Value) && other.Name == Name && other.Description == Description;
        }

        // extension-like functionalities

        public static List<LocalizedEnum> GetLocalizedValues(Type enumType)
        {
            return GetLocalizedValues(enumType, enumType.GetEnumValues());
        }

        public static List<LocalizedEnum> GetLocalizedValues(Type enumType, Array values)
        {
            var result = new List<LocalizedEnum>();
            foreach (var val in values)
            {
                result.Add(GetLocalizedValue(enumType, val));
            }

            return result;
        }

        /// <summary>
        /// The label is the DisplayName attribute if present, else the enum member name. The
        /// description is null when there is no Description attribute.
        /// </summary>
        public static LocalizedEnum GetLocalizedValue(Type enumType, object value)
        {
            var enumName = enumType.GetEnumName(value);
            var field = enumType.GetField(enumName);
            var label = field?.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName ?? enumName;
            var description = field?.GetCustomAttribute<DescriptionAttribute>()?.Description;
            // If the value was passed as a plain integer, GetEnumName accepts it, but the as Enum
            // cast yields null and the constructor throws ArgumentNullException. Pass the boxed
            // enum value instead.
            return new LocalizedEnum(label, value as Enum, description);
        }

        public override string ToString() => $"Name: {Name}, Value: {Value}";
    }
}
