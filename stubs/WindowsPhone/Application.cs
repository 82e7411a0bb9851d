// Stand-in for the phone's Silverlight Application: its lifetime objects, unhandled exceptions and
// LoadComponent, which builds a XAML file embedded in the app's assembly onto its root object.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Interop;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        internal static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public SilverlightHost Host { get; } = new SilverlightHost();

        /// <summary>
        /// RootVisual here can be set any number of times, unlike Silverlight, which lets it be set
        /// only once.
        /// </summary>
        public UIElement RootVisual { get; set; }

        /// <summary>
        /// Objects added here are only stored and never started, unlike Silverlight, which calls
        /// StartService on each IApplicationService among them.
        /// </summary>
        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e)
        {
            UnhandledException?.Invoke(this, e);
        }

        /// <summary>Loads "/Assembly;component/Path.xaml" onto component, the object of its x:Class.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            var parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Build(component, ReadXaml(Assembly.Load(parts[0]), parts[1]), component);
        }

        internal static XElement ReadXaml(Assembly assembly, string path)
        {
            using var stream = assembly.GetManifestResourceStream(path)
                ?? throw new ArgumentException("No XAML at " + path + " in " + assembly.GetName().Name);
            return XElement.Load(stream);
        }

        // Sets the attributes that the stand-in types have, hooks events to the root's methods, names
        // elements for FindName and fills list properties; markup extensions, attached properties and
        // what the stand-in does not model are skipped.
        static void Build(object target, XElement element, object root)
        {
            foreach (var attribute in element.Attributes())
            {
                if (attribute.Name == Xaml + "Name" && root is FrameworkElement scope)
                    scope.names[attribute.Value] = target;
                if (attribute.Name.Namespace != XNamespace.None || attribute.Value.StartsWith("{"))
                    continue;
                var property = target.GetType().GetProperty(attribute.Name.LocalName);
                var handler = target.GetType().GetEvent(attribute.Name.LocalName);
                if (property != null && property.CanWrite)
                {
                    var type = property.PropertyType == typeof(object) ? typeof(string) : property.PropertyType;
                    property.SetValue(target, type.IsEnum ? Enum.Parse(type, attribute.Value)
                        : Convert.ChangeType(attribute.Value, type, CultureInfo.InvariantCulture));
                }
                else if (handler != null)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, root, attribute.Value));
            }
            foreach (var child in element.Elements())
            {
                var dot = child.Name.LocalName.IndexOf('.');
                if (dot < 0)
                {
                    var created = Create(child.Name);
                    if (created != null)
                        Build(created, child, root);
                }
                else if (target.GetType().GetProperty(child.Name.LocalName.Substring(dot + 1))?.GetValue(target) is IList list)
                {
                    foreach (var item in child.Elements())
                    {
                        var created = Create(item.Name);
                        Build(created, item, root);
                        list.Add(created);
                    }
                }
            }
        }

        static object Create(XName name)
        {
            var ns = name.NamespaceName.StartsWith("clr-namespace:")
                ? name.NamespaceName.Substring("clr-namespace:".Length).Split(';')[0]
                : "System.Windows.Controls";
            var type = typeof(Application).Assembly.GetType(ns + "." + name.LocalName);
            return type == null ? null : Activator.CreateInstance(type);
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        /// <summary>
        /// EnableFrameRateCounter is a plain flag here that draws nothing, unlike the phone
        /// runtime, which shows its frame-rate counters on screen while it is true.
        /// </summary>
        public bool EnableFrameRateCounter { get; set; }
    }
}
