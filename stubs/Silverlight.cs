// Plain stand-in for the Silverlight 2 runtime and browser plug-in: nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public FrameworkElement RootVisual { get; set; }

        // The plug-in's part: each step is followed by all that the dispatcher has queued.
        public void Run(params Action[] user)
        {
            Queue<Action> queue = Deployment.Current.Dispatcher;
            foreach (Action step in user.Prepend(() => this.Startup?.Invoke(this, new StartupEventArgs())))
            {
                for (Action next = step; next != null; next = queue.Count > 0 ? queue.Dequeue() : null)
                {
                    try
                    {
                        next();
                    }
                    catch (Exception exception)
                    {
                        ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
                        this.UnhandledException?.Invoke(this, e);
                        if (!e.Handled)
                        {
                            throw;
                        }
                    }
                }
            }
            this.Exit?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only elements, their nesting and Name attributes are applied here; other attributes are
        /// ignored, unlike Silverlight, which sets them as properties.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Build(component, component, XElement.Load(component.GetType().Assembly.GetManifestResourceStream(resourceLocator.OriginalString)));
        }

        // Property elements such as Application.Resources are passed over.
        private static void Build(object component, object parent, XElement xaml)
        {
            foreach (XElement element in xaml.Elements().Where(e => !e.Name.LocalName.Contains('.')))
            {
                FrameworkElement child = (FrameworkElement)Activator.CreateInstance(component.GetType().Assembly.GetTypes().Single(t => t.Name == element.Name.LocalName));
                if (parent is UserControl control)
                {
                    control.Content = child;
                }
                else
                {
                    ((Grid)parent).Children.Add(child);
                }
                XAttribute name = element.Attributes().FirstOrDefault(a => a.Name.LocalName == "Name");
                if (name != null)
                {
                    component.GetType().GetField(name.Value, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, child);
                }
                Build(component, child, element);
            }
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }

        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class Dispatcher : Queue<Action>
    {
        /// <summary>
        /// This only queues the action, and Run calls it on the same thread after the current step
        /// ends; Silverlight posts it to the UI thread's dispatcher instead.
        /// </summary>
        public void BeginInvoke(Action action)
        {
            this.Enqueue(action);
        }
    }

    public class FrameworkElement
    {
        public double Width { get; set; }

        public double Height { get; set; }

        public object DataContext { get; set; }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public static class MessageBox
    {
        /// <summary>
        /// This writes a line to the console instead of showing a dialog as Silverlight does.
        /// </summary>
        public static void Show(string messageBoxText)
        {
            Console.WriteLine("MessageBox: " + messageBoxText);
        }
    }

    public struct GridLength
    {
        /// <summary>
        /// The pixel value is dropped, unlike Silverlight, which keeps it in Value.
        /// </summary>
        public GridLength(double pixels)
        {
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public FrameworkElement Content { get; set; }
    }

    public class Grid : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }

        public event RoutedEventHandler Click;

        public void OnClick()
        {
            this.Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }
}

namespace System.Windows.Data
{
    public class Binding
    {
        public Binding(string path)
        {
            this.Path = path;
        }

        public string Path { get; }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// This prints the script instead of running it in the browser as Silverlight does.
        /// </summary>
        public void Eval(string code)
        {
            Console.WriteLine("Eval: " + code);
        }
    }
}

namespace System.Windows.Ink
{
}

namespace System.Windows.Media.Animation
{
}
