using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("IQFinder")]
[assembly: AssemblyDescription("Finds network cameras on the local links by mDNS")]
[assembly: AssemblyProduct("IQFinder")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("IQFinder.Tests")]
