// Stand-in for the Produire runtime's utopiat.Host: an empty assembly that carries only its version.
[assembly: System.Reflection.AssemblyVersion("0.1.0.0")]
