// Stand-in for the Windows Phone SDK's XAML loader, not the real one: a small reader for the views
// embedded in an assembly as "<AssemblyName>.<path with dots>". It knows elements, attributes set as
// properties or joined as event handlers, x:Name, content children and collection property elements;
// no bindings, styles or resources.
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class Xaml
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        private const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>"/FrenchHelper;component/App.xaml" is the resource FrenchHelper.App.xaml in FrenchHelper.</summary>
        internal static void Load(object component, Uri uri)
        {
            string[] parts = uri.OriginalString.TrimStart('/').Split(";component/");
            var root = Open(Assembly.Load(parts[0]), parts[1]);
            if (root == null)
                throw new InvalidOperationException("No XAML at " + uri);
            Apply(root, component, component);
        }

        /// <summary>The root element of the XAML at that path in the assembly, or null where there is none.</summary>
        internal static XElement Open(Assembly assembly, string path)
        {
            var stream = assembly.GetManifestResourceStream(assembly.GetName().Name + "." + path.Replace('/', '.'));
            return stream == null ? null : XElement.Load(stream);
        }

        private static void Apply(XElement element, object target, object component)
        {
            foreach (var attribute in element.Attributes())
            {
                if (attribute.Name == X + "Name")
                {
                    ((FrameworkElement)target).Name = attribute.Value;
                    if (component is FrameworkElement scope)
                        scope.names[attribute.Value] = target;
                }
                else if (attribute.Name.Namespace == XNamespace.None && !attribute.IsNamespaceDeclaration)
                {
                    Set(target, attribute.Name.LocalName, attribute.Value, component);
                }
            }

            foreach (var child in element.Elements())
            {
                string name = child.Name.LocalName;
                if (name.Contains('.'))
                {
                    var list = (IList)target.GetType().GetProperty(name.Substring(name.IndexOf('.') + 1)).GetValue(target);
                    foreach (var item in child.Elements())
                        list.Add(Create(item, component));
                }
                else if (target is Panel panel)
                {
                    panel.Children.Add((UIElement)Create(child, component));
                }
                else
                {
                    ((ContentControl)target).Content = Create(child, component);
                }
            }
        }

        /// <summary>An event attribute names the component's handler; any other sets the property from its text.</summary>
        private static void Set(object target, string name, string value, object component)
        {
            var type = target.GetType();
            var evt = type.GetEvent(name);
            if (evt != null)
            {
                var handler = component.GetType().GetMethod(value, AnyInstance);
                evt.AddEventHandler(target, Delegate.CreateDelegate(evt.EventHandlerType, component, handler));
                return;
            }

            var property = type.GetProperty(name);
            property.SetValue(target, property.PropertyType.IsAssignableFrom(typeof(string))
                ? value
                : TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(value));
        }

        private static object Create(XElement element, object component)
        {
            var instance = Activator.CreateInstance(TypeOf(element.Name));
            Apply(element, instance, component);
            return instance;
        }

        /// <summary>The default namespace is System.Windows.Controls or System.Windows; "clr-namespace:NS;assembly=A" is NS in A.</summary>
        private static Type TypeOf(XName name)
        {
            if (name.NamespaceName == Presentation)
            {
                var sdk = typeof(Application).Assembly;
                return sdk.GetType("System.Windows.Controls." + name.LocalName)
                    ?? sdk.GetType("System.Windows." + name.LocalName, true);
            }

            string[] parts = name.NamespaceName.Substring("clr-namespace:".Length).Split(";assembly=");
            return Assembly.Load(parts[1]).GetType(parts[0] + "." + name.LocalName, true);
        }
    }
}
