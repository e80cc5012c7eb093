// Stand-in for System.Activities.Presentation.Model.ModelProperty and ModelPropertyCollection of the
// .NET Framework workflow designer: one public property of the object a ModelItem wraps.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace System.Activities.Presentation.Model
{
    public sealed class ModelPropertyCollection : IEnumerable<ModelProperty>
    {
        private readonly ModelItem parent;

        internal ModelPropertyCollection(ModelItem parent)
        {
            this.parent = parent;
        }

        /// <summary>The property of that name, or null when the object has none.</summary>
        public ModelProperty this[string name]
        {
            get
            {
                var info = parent.ItemType.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                return info == null || info.GetIndexParameters().Length > 0 ? null : new ModelProperty(parent, info);
            }
        }

        public IEnumerator<ModelProperty> GetEnumerator()
        {
            return parent.ItemType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0)
                .Select(p => new ModelProperty(parent, p))
                .GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public sealed class ModelProperty
    {
        private readonly ModelItem parent;
        private readonly PropertyInfo info;

        internal ModelProperty(ModelItem parent, PropertyInfo info)
        {
            this.parent = parent;
            this.info = info;
        }

        public string Name
        {
            get { return info.Name; }
        }

        public Type PropertyType
        {
            get { return info.PropertyType; }
        }

        internal bool CanWrite
        {
            get { return info.CanWrite; }
        }

        /// <summary>The property's value itself.</summary>
        public object ComputedValue
        {
            get { return info.GetValue(parent.GetCurrentValue()); }
        }

        /// <summary>The property's value as a model item, or null when it is null.</summary>
        public ModelItem Value
        {
            get
            {
                var value = ComputedValue;
                return value == null ? null : new ModelItem(value, parent.Context);
            }
        }

        /// <summary>Sets the property (a ModelItem stands for the object it wraps) and tells the
        /// parent's listeners.</summary>
        public ModelItem SetValue(object value)
        {
            if (value is ModelItem item)
            {
                value = item.GetCurrentValue();
            }
            info.SetValue(parent.GetCurrentValue(), value);
            parent.OnPropertyChanged(Name);
            return Value;
        }
    }
}
