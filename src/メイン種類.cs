/*
 * Starts a WinForms script application whose runtime libraries are embedded as resources instead
 * of shipped beside the executable. The static constructor loads five libraries from the resource
 * set into a shared dictionary keyed by assembly full name, and registers Resolve so later
 * requests can also be served from those resources. Main then calls 起動, which sets up WinForms and
 * runs RunCode. RunCode registers the loaded libraries as standard plugins, configures the engine
 * and runs the compiled program embedded in the entry assembly.
 */
namespace 簡易付箋 {
    
    using Produire.TypeModel;
    using Produire;
    
    
    public partial class メイン種類 {
        
        /// <summary>
        /// Maps assembly full names to loaded assemblies; a null value marks a name whose resource
        /// load was already tried and failed.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, System.Reflection.Assembly> list;
        
        private static System.Resources.ResourceManager rm;
        
        /// <summary>
        /// Marks the name as tried before loading, so a failing or re-entrant request is not
        /// retried. The result is stored under the loaded assembly's own full name, so if that
        /// differs from the requested name, or the resource is missing and the exception is
        /// swallowed, the call returns null.
        /// </summary>
        private static System.Reflection.Assembly Resolve(object sender, System.ResolveEventArgs args) {
            string name = args.Name;
            if ((list.ContainsKey(name) == false)) {
                list[name] = null;
                try {
                    System.Reflection.Assembly loaded = System.Reflection.Assembly.Load(((byte[])(rm.GetObject(name))));
                    list[loaded.FullName] = loaded;
                }
                catch {
                }
            }
            return list[name];
        }
        
        internal void RunCode(string[] arguments) {
            // After this line Resolve is unhooked, so any later assembly requests are no longer
            // served from the resources.
            list = PluginManager.GetResourceAssemblies(list);
            System.AppDomain.CurrentDomain.AssemblyResolve -= Resolve;
            PluginManager plugins = new PluginManager();
            // The dictionary indexer throws KeyNotFoundException if any of these full names is
            // absent.
            plugins.LoadAsStandard(list["utopiat.Host, Version=0.1.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"], "utopiat.Host.dll");
            plugins.LoadAsStandard(list["Produire.Core, Version=0.1.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"], "Produire.Core.dll");
            plugins.LoadAsStandard(list["Produire.WinControl, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"], "Produire.WinControl.dll");
            plugins.LoadAsStandard(list["Produire.PGraphics, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"], "Produire.PGraphics.dll");
            plugins.LoadAsStandard(list["Produire.Data, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"], "Produire.Data.dll");
			System.Reflection.Assembly entryAssembly = System.Reflection.Assembly.GetEntryAssembly();
            // Both type names are passed as full assembly-qualified strings and set on
            // ScriptEngine statically before the instance is created.
            ScriptEngine.SetMessageNotifierName("Produire.CoreLibrary.WinFormMessageNotifier, Produire.WinControl, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11");
            ScriptEngine.SetEngineEnvironmentName("Produire.WinFormAppEnvironment, Produire.WinControl, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11");
            ScriptEngine engine = new ScriptEngine();
            engine.ApplicationArguments = arguments;
            engine.LoadAppResource("簡易付箋.PApplication");
            ProduireFile program = Produire.ProduireFile.Load(entryAssembly, "簡易付箋", "簡易付箋.rdrx");
            // If the embedded program cannot be loaded, the method returns without running
            // anything or reporting an error.
            if ((program != null)) {
                engine.Run(program, plugins);
            }
        }
        
        /// <summary>
        /// Visual styles and text rendering must be set before any window is created, so these
        /// calls come first.
        /// </summary>
        public static void 起動(string[] arguments) {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            Produire.RuntimeHelper.InitApp();
            メイン種類 main = new メイン種類();
            main.RunCode(arguments);
        }
        
        /// <summary>
        /// Runs before Main, because Main is a static member, so the embedded libraries are already
        /// loaded when execution begins.
        /// </summary>
        static メイン種類() {
            list = new System.Collections.Generic.Dictionary<string, System.Reflection.Assembly>();
            rm = new System.Resources.ResourceManager("簡易付箋.PApplication", typeof(メイン種類).Assembly);
            System.AppDomain.CurrentDomain.UnhandledException += new System.UnhandledExceptionEventHandler(HandleException);
            System.Reflection.Assembly assembly = System.Reflection.Assembly.Load(((byte[])(rm.GetObject("utopiat.Host, Version=0.1.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"))));
            list[assembly.FullName] = assembly;
            assembly = System.Reflection.Assembly.Load(((byte[])(rm.GetObject("Produire.Core, Version=0.1.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"))));
            list[assembly.FullName] = assembly;
            assembly = System.Reflection.Assembly.Load(((byte[])(rm.GetObject("Produire.WinControl, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"))));
            list[assembly.FullName] = assembly;
            assembly = System.Reflection.Assembly.Load(((byte[])(rm.GetObject("Produire.PGraphics, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"))));
            list[assembly.FullName] = assembly;
            assembly = System.Reflection.Assembly.Load(((byte[])(rm.GetObject("Produire.Data, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"))));
            list[assembly.FullName] = assembly;
            // Registered last, after the five known libraries are already in the dictionary.
            System.AppDomain.CurrentDomain.AssemblyResolve += new System.ResolveEventHandler(Resolve);
        }
        
        /// <summary>
        /// Only writes the exception to standard error; the process still terminates.
        /// </summary>
        private static void HandleException(object sender, System.UnhandledExceptionEventArgs e) {
            System.Console.Error.WriteLine(e.ExceptionObject);
        }
        
        /// <summary>
        /// WinForms requires the single-threaded apartment on the UI thread.
        /// </summary>
        [System.STAThreadAttribute()]
        public static void Main(string[] args) {
            起動(args);
        }
    }
}
