// A plain stand-in for the time tracker host: its types, and a start that loads a plug-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Finkit.ManicTime.Shared.Plugins;
using ManicTime.Client.Tracker.EventTracking.Publishers.ApplicationTracking;
using ManicTime.Client.Tracker.EventTracking.Publishers.ApplicationTracking.ContextTracking;

namespace Finkit.ManicTime.Shared.Plugins
{
    public class PluginAttribute : Attribute
    {
    }

    public interface IServiceRegistry
    {
        void RegisterInstance<T>(T service);
    }
}

namespace Finkit.ManicTime.Common.Win32.COM
{
    public static class ReflectionDynamicWrapperExtension
    {
        public static dynamic ReflectionDynamicWrapper(object target)
        {
            return target;
        }
    }
}

namespace ManicTime.Client.Tracker.EventTracking.Publishers.ApplicationTracking
{
    public class ApplicationInfo
    {
        public string FileName { get; set; }
    }

    public interface IDocumentRetreiver
    {
        DocumentInfo GetDocument(ApplicationInfo application);
    }
}

namespace ManicTime.Client.Tracker.EventTracking.Publishers.ApplicationTracking.ContextTracking
{
    public class DocumentInfo
    {
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string Title { get; set; }
    }
}

namespace ManicTime.Client.Tracker.Win.EventTracking.Publishers.ApplicationTracking.Handlers.DocumentTracking
{
    public enum DocumentCacheOption
    {
        Always
    }

    public class DocumentRetreiverAttribute : Attribute
    {
        public DocumentCacheOption DocumentCacheOption { get; set; }
    }

    public abstract class DocumentRetreiverBase : IDocumentRetreiver
    {
        public DocumentInfo GetDocument(ApplicationInfo application)
        {
            return CheckForProcess(application) ? GetDocumentInfo(application) : null;
        }

        protected abstract bool CheckForProcess(ApplicationInfo application);

        protected abstract DocumentInfo GetDocumentInfo(ApplicationInfo application);
    }
}

namespace TrackerHost
{
    class ServiceRegistry : IServiceRegistry
    {
        public readonly List<object> Services = new List<object>();

        public void RegisterInstance<T>(T service)
        {
            Services.Add(service);
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            var registry = new ServiceRegistry();
            foreach (var type in Assembly.LoadFrom(args[0]).GetTypes().Where(t => t.IsDefined(typeof(PluginAttribute))))
                Activator.CreateInstance(type, registry);

            var application = new ApplicationInfo { FileName = args[1] };
            foreach (var retriever in registry.Services.OfType<IDocumentRetreiver>())
            {
                var document = retriever.GetDocument(application);
                Console.WriteLine(document == null ? "no document" : document.Title + " " + document.FilePath);
            }
        }
    }
}
