// Stand-in for the Produire runtime's Produire.WinControl: an empty assembly that carries only its version.
[assembly: System.Reflection.AssemblyVersion("1.0.0.0")]
