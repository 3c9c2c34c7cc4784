// A plain stand-in for the Unity engine: the program's version, and Quit ends the host's run.
using System.Reflection;
namespace UnityEngine
{
    public static class Application
    {
        public static string version => (Assembly.GetEntryAssembly() ?? typeof(Application).Assembly).GetName().Version.ToString(3);

        public static void Quit()
        {
            EngineHost.QuitRequested = true;
        }
    }
}
