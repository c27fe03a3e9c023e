// Stands in for Silverlight's System.Windows: dependency properties, elements and the XAML loader.
namespace System.Windows
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Reflection;
    using System.Windows.Media;
    using System.Xml.Linq;

    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

    public class PropertyMetadata
    {
        internal readonly object DefaultValue;
        internal readonly PropertyChangedCallback Callback;

        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
        {
            DefaultValue = defaultValue;
            Callback = propertyChangedCallback;
        }
    }

    public class DependencyProperty
    {
        internal PropertyMetadata Metadata;

        public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
        {
            return new DependencyProperty { Metadata = defaultMetadata };
        }
    }

    public class DependencyPropertyChangedEventArgs
    {
        /// <summary>
        /// Carries only the new value, unlike Silverlight, whose arguments also give OldValue and
        /// Property.
        /// </summary>
        internal DependencyPropertyChangedEventArgs(object newValue)
        {
            NewValue = newValue;
        }

        public object NewValue { get; }
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public object GetValue(DependencyProperty dp)
        {
            return values.TryGetValue(dp, out object value) ? value : dp.Metadata.DefaultValue;
        }

        public void SetValue(DependencyProperty dp, object value)
        {
            object old = GetValue(dp);
            // Stores any value without a type check, unlike Silverlight, which throws when the
            // value does not fit the property's type.
            values[dp] = value;
            if (!Equals(old, value))
            {
                dp.Metadata.Callback?.Invoke(this, new DependencyPropertyChangedEventArgs(value));
            }
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class UIElement : DependencyObject
    {
    }

    public class FrameworkElement : UIElement
    {
        internal readonly List<FrameworkElement> Elements = new List<FrameworkElement>();
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public object FindName(string name)
        {
            return Names.GetValueOrDefault(name);
        }

        internal virtual void Enable(bool value)
        {
            foreach (FrameworkElement element in Elements)
            {
                element.Enable(value);
            }
        }
    }

    public class Application
    {
        /// <summary>
        /// Handles only Name, events, properties that Convert.ChangeType can fill and brushes named
        /// after a Colors field, and it looks children up among the System.Windows.Controls types
        /// in this assembly; Silverlight's XAML loader also takes hex colours, bindings and other
        /// namespaces.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            XElement view = XElement.Load(Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]));
            Build((FrameworkElement)component, view, (FrameworkElement)component);
        }

        private static void Build(FrameworkElement element, XElement node, FrameworkElement component)
        {
            foreach (XAttribute attribute in node.Attributes())
            {
                string name = attribute.Name.LocalName;
                PropertyInfo property = element.GetType().GetProperty(name);
                EventInfo eventInfo = element.GetType().GetEvent(name);
                if (name == "Name")
                {
                    component.Names[attribute.Value] = element;
                }
                else if (eventInfo != null)
                {
                    MethodInfo method = component.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    eventInfo.AddEventHandler(element, Delegate.CreateDelegate(eventInfo.EventHandlerType, component, method));
                }
                else if (property != null)
                {
                    property.SetValue(element, property.PropertyType == typeof(Brush)
                        ? new SolidColorBrush((Color)typeof(Colors).GetField(attribute.Value).GetValue(null))
                        : Convert.ChangeType(attribute.Value, property.PropertyType, CultureInfo.InvariantCulture));
                }
            }

            foreach (XElement child in node.Elements())
            {
                Type type = typeof(Application).Assembly.GetType("System.Windows.Controls." + child.Name.LocalName);
                FrameworkElement built = (FrameworkElement)Activator.CreateInstance(type);
                element.Elements.Add(built);
                Build(built, child, component);
            }
        }
    }
}
