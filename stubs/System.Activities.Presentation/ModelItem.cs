// Stand-in for System.Activities.Presentation.Model.ModelItem of the .NET Framework workflow
// designer: wraps the object being edited (an activity, an argument, ...), reads and sets its
// public properties by name, and tells bindings when one of them changes. WPF bindings reach the
// properties by name (ModelItem.Host); plain values come back as they are, objects as ModelItems.
using System.ComponentModel;
using System.Linq;

namespace System.Activities.Presentation.Model
{
    public class ModelItem : INotifyPropertyChanged, ICustomTypeDescriptor
    {
        private readonly object value;

        /// <summary>
        /// Here any non-null object is wrapped just by calling this constructor. The designer's
        /// ModelItem is abstract, and its items come from the designer's model tree.
        /// </summary>
        public ModelItem(object value, EditingContext context = null)
        {
            this.value = value ?? throw new ArgumentNullException(nameof(value));
            Context = context;
            Properties = new ModelPropertyCollection(this);
        }

        public Type ItemType
        {
            get { return value.GetType(); }
        }

        public ModelPropertyCollection Properties { get; }

        internal EditingContext Context { get; }

        /// <summary>
        /// Raised only by ModelProperty.SetValue on this same wrapper. Each ModelProperty.Value
        /// read makes a new ModelItem, so bindings on another wrapper of the same object are not
        /// told. The designer's model tree gives an object one shared model item.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public object GetCurrentValue()
        {
            return value;
        }

        internal void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public override string ToString()
        {
            return value.ToString();
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            return new PropertyDescriptorCollection(Properties.Select(p => new ModelPropertyDescriptor(p)).ToArray());
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            return ((ICustomTypeDescriptor)this).GetProperties();
        }

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) => this;
        AttributeCollection ICustomTypeDescriptor.GetAttributes() => TypeDescriptor.GetAttributes(this, true);
        string ICustomTypeDescriptor.GetClassName() => TypeDescriptor.GetClassName(this, true);
        string ICustomTypeDescriptor.GetComponentName() => TypeDescriptor.GetComponentName(this, true);
        TypeConverter ICustomTypeDescriptor.GetConverter() => TypeDescriptor.GetConverter(this, true);
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() => TypeDescriptor.GetDefaultEvent(this, true);
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() => null;
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType) => TypeDescriptor.GetEditor(this, editorBaseType, true);
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents() => TypeDescriptor.GetEvents(this, true);
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) => TypeDescriptor.GetEvents(this, attributes, true);

        /// <summary>What a binding sees of one property of the wrapped object.</summary>
        private sealed class ModelPropertyDescriptor : PropertyDescriptor
        {
            private readonly ModelProperty property;

            public ModelPropertyDescriptor(ModelProperty property) : base(property.Name, null)
            {
                this.property = property;
            }

            private bool IsPlain
            {
                get
                {
                    var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal);
                }
            }

            public override Type ComponentType => typeof(ModelItem);
            public override bool IsReadOnly => !property.CanWrite;
            public override Type PropertyType => IsPlain ? property.PropertyType : typeof(ModelItem);
            public override bool CanResetValue(object component) => false;
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) => false;

            public override object GetValue(object component)
            {
                return IsPlain ? property.ComputedValue : property.Value;
            }

            public override void SetValue(object component, object value)
            {
                property.SetValue(value);
            }
        }
    }
}
