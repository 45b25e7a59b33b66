// Stand-in for the WebActivator package (not served here): after the application has started,
// runs once each method that an assembly names with [assembly: WebActivator.PostApplicationStartMethod].
using System;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Compilation;

[assembly: PreApplicationStartMethod(typeof(WebActivator.ActivationManager), "Run")]

namespace WebActivator
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class PostApplicationStartMethodAttribute : Attribute
    {
        public PostApplicationStartMethodAttribute(Type type, string methodName)
        {
            Type = type;
            MethodName = methodName;
        }

        public Type Type { get; private set; }
        public string MethodName { get; private set; }
    }

    /// <summary>
    /// Only the post-start attribute is honoured here; the WebActivator package also defines
    /// pre-start and shutdown attributes, which have no counterpart in this stub.
    /// </summary>
    public static class ActivationManager
    {
        public static void Run()
        {
            HttpApplication.RegisterModule(typeof(StartMethodCallingModule));
        }
    }

    // The first application instance to start calls the post-start methods.
    public class StartMethodCallingModule : IHttpModule
    {
        private static readonly object sync = new object();
        private static bool started;

        public void Init(HttpApplication context)
        {
            lock (sync)
            {
                if (started) return;
                started = true;
                foreach (Assembly assembly in BuildManager.GetReferencedAssemblies().Cast<Assembly>())
                {
                    foreach (PostApplicationStartMethodAttribute a in assembly.GetCustomAttributes(typeof(PostApplicationStartMethodAttribute), false))
                    {
                        a.Type.GetMethod(a.MethodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
                    }
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
