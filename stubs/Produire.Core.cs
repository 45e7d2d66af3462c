// Stand-in for the Produire runtime's Produire.Core: it keeps what 簡易付箋 hands it, and Run prints that instead of running the program.
[assembly: System.Reflection.AssemblyVersion("0.1.0.0")]

namespace Produire.TypeModel {
    
    public class PluginManager {
        
        internal System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
        
        // Unsigned, the stand-in assemblies carry PublicKeyToken=null: names match without that part.
        public static System.Collections.Generic.Dictionary<string, System.Reflection.Assembly> GetResourceAssemblies(System.Collections.Generic.Dictionary<string, System.Reflection.Assembly> list) {
            return new System.Collections.Generic.Dictionary<string, System.Reflection.Assembly>(list, new NameComparer());
        }
        
        public void LoadAsStandard(System.Reflection.Assembly assembly, string fileName) {
            names.Add(assembly.GetName().Name);
        }
        
        private class NameComparer : System.Collections.Generic.IEqualityComparer<string> {
            
            private static string Strip(string name) {
                int index = name.IndexOf(", PublicKeyToken=");
                return ((index < 0) ? name : name.Substring(0, index));
            }
            
            public bool Equals(string x, string y) {
                return (Strip(x) == Strip(y));
            }
            
            public int GetHashCode(string name) {
                return Strip(name).GetHashCode();
            }
        }
    }
}

namespace Produire {
    
    public class ScriptEngine {
        
        private static string messageNotifierName;
        
        private static string engineEnvironmentName;
        
        private string appResource;
        
        public string[] ApplicationArguments;
        
        public static void SetMessageNotifierName(string name) {
            messageNotifierName = name;
        }
        
        public static void SetEngineEnvironmentName(string name) {
            engineEnvironmentName = name;
        }
        
        public void LoadAppResource(string name) {
            appResource = name;
        }
        
        public void Run(ProduireFile program, Produire.TypeModel.PluginManager plugins) {
            System.Console.WriteLine("program: " + program.resourceName);
            System.Console.WriteLine("app resource: " + appResource);
            System.Console.WriteLine("plug-ins: " + string.Join(", ", plugins.names));
            System.Console.WriteLine("message notifier: " + messageNotifierName);
            System.Console.WriteLine("environment: " + engineEnvironmentName);
            System.Console.WriteLine("arguments: " + string.Join(" ", ApplicationArguments));
        }
    }
    
    public class ProduireFile {
        
        internal string resourceName;
        
        public static ProduireFile Load(System.Reflection.Assembly assembly, string name, string resourceName) {
            if ((assembly.GetManifestResourceInfo(resourceName) == null)) {
                return null;
            }
            ProduireFile program = new ProduireFile();
            program.resourceName = resourceName;
            return program;
        }
    }
    
    public static class RuntimeHelper {
        
        public static void InitApp() {
        }
    }
}
