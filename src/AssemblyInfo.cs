using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;

// Les informations générales relatives à un assembly dépendent de
// l'ensemble d'attributs suivant. Changez les valeurs de ces attributs pour modifier les informations
// associées à un assembly.

[assembly: AssemblyTitle("CheckUpdate")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyCompany("Telmetec France")]
[assembly: AssemblyProduct("HomePhotoKids")]
[assembly: AssemblyCopyright("Copyright © Telmetec France 2014")]
[assembly: AssemblyTrademark("")]

[assembly: ComVisible(false)]

// Le GUID suivant est pour l'ID de la typelib si ce projet est exposé à COM
[assembly: Guid("1a77f27b-94bf-4bdc-a130-1343b0cdfe9b")]

[assembly: AssemblyVersion("2015.5.3.743")]
[assembly: AssemblyFileVersion("2015.5.3.743")]
[assembly: NeutralResourcesLanguage("")]
