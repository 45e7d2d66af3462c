// Stand-in for the Produire runtime's Produire.PGraphics: an empty assembly that carries only its version.
[assembly: System.Reflection.AssemblyVersion("1.0.0.0")]
