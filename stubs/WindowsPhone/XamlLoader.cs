// Stand-in for the phone's XAML loader behind Application.LoadComponent: builds a component from the app's embedded XAML.
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// The XAML that "/File.xaml" or "/Assembly;component/File.xaml" names in the app's assembly, or null.
        /// </summary>
        internal static XDocument Read(Uri uri)
        {
            var match = Regex.Match(uri.OriginalString, @"^/(?:([^/;]+);component/)?([^/]+\.xaml)$");
            var assembly = Application.Current.GetType().Assembly;
            if (!match.Success || match.Groups[1].Success && match.Groups[1].Value != assembly.GetName().Name) return null;
            using var stream = assembly.GetManifestResourceStream(match.Groups[2].Value);
            return stream == null ? null : XDocument.Load(stream);
        }

        /// <summary>
        /// Fills target (or a new object of the element's type) from the element; null when the stand-in has no such type.
        /// </summary>
        internal static object Build(XElement element, object component, object dataContext, object target = null)
        {
            target ??= TypeOf(element.Name) is { } elementType ? Activator.CreateInstance(elementType) : null;
            // An element whose type TypeOf cannot find is dropped with all its children, where the
            // phone's XAML parser fails on an unknown type.
            if (target == null) return null;
            var type = target.GetType();
            if (target is FrameworkElement frameworkElement) frameworkElement.DataContext = dataContext;
            foreach (var attribute in element.Attributes())
            {
                if (attribute.Name == X + "Name") (component as FrameworkElement)?.Names[attribute.Value] = target;
                if (attribute.Name.Namespace != XNamespace.None || attribute.IsNamespaceDeclaration) continue;
                if (type.GetEvent(attribute.Name.LocalName) is { } handler)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                else if (type.GetProperty(attribute.Name.LocalName) is { } property)
                    property.SetValue(target, Value(attribute.Value, property.PropertyType, component, dataContext));
            }
            if (target is DataTemplate template)
            {
                var content = element.Elements().First();
                template.Build = item => Build(content, component, item);
                return target;
            }
            foreach (var child in element.Elements())
            {
                var name = child.Name.LocalName.Split('.');
                var property = name.Length > 1 ? type.GetProperty(name[1])
                    : new[] { "Content", "Children", "Items", "Buttons" }.Select(type.GetProperty).FirstOrDefault(p => p != null);
                if (property == null) continue;
                foreach (var item in name.Length > 1 ? child.Elements() : new[] { child })
                {
                    var value = Build(item, component, dataContext);
                    if (value == null) continue;
                    switch (property.GetValue(target))
                    {
                        case IDictionary dictionary: dictionary[(string)item.Attribute(X + "Key")] = value; break;
                        case IList list: list.Add(value); break;
                        default: property.SetValue(target, value); break;
                    }
                }
            }
            return target;
        }

        /// <summary>
        /// The default xmlns means System.Windows.Controls or System.Windows; "clr-namespace:N;..." means N.
        /// </summary>
        private static Type TypeOf(XName name)
        {
            var assembly = typeof(XamlLoader).Assembly;
            if (name.NamespaceName.StartsWith("clr-namespace:"))
                return assembly.GetType(name.NamespaceName.Substring(14).Split(';')[0] + "." + name.LocalName);
            return assembly.GetType("System.Windows.Controls." + name.LocalName) ?? assembly.GetType("System.Windows." + name.LocalName);
        }

        private static object Value(string text, Type type, object component, object dataContext)
        {
            var match = Regex.Match(text, @"^\{(StaticResource|Binding) (\w+)\}$");
            if (!match.Success) return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
            var key = match.Groups[2].Value;
            // A Binding is read once, when the element is built, and is not updated when the
            // source property changes, unlike Silverlight bindings, which follow change
            // notifications.
            return match.Groups[1].Value == "Binding"
                ? dataContext.GetType().GetProperty(key).GetValue(dataContext)
                : ((FrameworkElement)component).Resources[key];
        }
    }
}
