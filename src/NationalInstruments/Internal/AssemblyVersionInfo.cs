using System.Reflection;
using NationalInstruments.Internal;

// The build identity comes from NIAssemblyInfo; the project file turns off the SDK's own
// attributes of these kinds.
[assembly: AssemblyVersion(NIAssemblyInfo.Version)]
[assembly: AssemblyFileVersion(NIAssemblyInfo.FileVersion)]
[assembly: AssemblyInformationalVersion(NIAssemblyInfo.ProductVersion)]
