// Stand-in for the XAML parser of the Windows Runtime (what Application.LoadComponent does): reads an
// app's .xaml (embedded in the app's assembly under its file name) and builds the element tree from the
// stand-in controls. Named elements go into the component's fields of that name, event attributes are
// hooked to the component's methods of that name, property elements and x:String resources are filled.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace Windows.UI.Xaml.Markup
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public string Name { get; set; }
    }

    internal static class XamlLoader
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        public static void Load(object component, Uri resourceLocator)
        {
            string resource = resourceLocator.AbsolutePath.TrimStart('/');
            using (Stream xaml = component.GetType().Assembly.GetManifestResourceStream(resource))
            {
                if (xaml == null) throw new ArgumentException("No XAML resource " + resourceLocator);
                Fill(component, XDocument.Load(xaml).Root, component, new Dictionary<string, object>());
            }
        }

        private static void Fill(object element, XElement xml, object component, Dictionary<string, object> names)
        {
            Type type = element.GetType();
            var frameworkElement = element as FrameworkElement;
            if (frameworkElement != null) frameworkElement.NameScope = names;

            foreach (XAttribute attribute in xml.Attributes())
            {
                string name = attribute.Name.LocalName;
                if (attribute.IsNamespaceDeclaration) continue;
                if (attribute.Name.Namespace == X)
                {
                    if (name == "Name") Name(element, attribute.Value, component, names);
                    continue;
                }
                EventInfo ev = type.GetEvent(name);
                if (ev != null)
                    ev.AddEventHandler(element, Delegate.CreateDelegate(ev.EventHandlerType, component, attribute.Value));
                else
                    type.GetProperty(name).SetValue(element, Convert(attribute.Value, type.GetProperty(name).PropertyType));
            }

            foreach (XElement child in xml.Elements())
            {
                int dot = child.Name.LocalName.IndexOf('.');
                if (dot < 0)
                    Add(element, type.GetCustomAttribute<ContentPropertyAttribute>().Name, child, component, names);
                else
                    foreach (XElement value in child.Elements())
                        Add(element, child.Name.LocalName.Substring(dot + 1), value, component, names);
            }
        }

        private static void Name(object element, string name, object component, Dictionary<string, object> names)
        {
            names[name] = element;
            if (element is FrameworkElement) ((FrameworkElement)element).Name = name;
            FieldInfo field = component.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (field != null) field.SetValue(component, element);
        }

        private static void Add(object element, string property, XElement xml, object component, Dictionary<string, object> names)
        {
            object value;
            if (xml.Name == X + "String")
            {
                value = xml.Value;
            }
            else
            {
                string typeName = xml.Name.LocalName;
                // Element types are sought by local name only, in these two namespaces, with
                // prefixes ignored, unlike the Windows Runtime parser. An unknown type makes
                // CreateInstance throw.
                Type type = typeof(Window).Assembly.GetType("Windows.UI.Xaml.Controls." + typeName) ?? typeof(Window).Assembly.GetType("Windows.UI.Xaml." + typeName);
                value = Activator.CreateInstance(type);
                Fill(value, xml, component, names);
            }

            PropertyInfo target = element.GetType().GetProperty(property);
            object current = target.GetValue(element);
            if (current is ResourceDictionary)
                ((ResourceDictionary)current)[xml.Attribute(X + "Key").Value] = value;
            else if (current is IList)
                ((IList)current).Add(value);
            else
                target.SetValue(element, value);
        }

        private static object Convert(string text, Type type)
        {
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(bool)) return bool.Parse(text);
            return text;
        }
    }
}
