/*
 * Helpers that open the about box modally and build its version text from an object's type and
 * assembly.
 */
using System;
using System.Reflection;

namespace Lormenix.Nostalgia
{
	internal static class AboutService
	{
		internal static void ShowAbout(string version)
		{
			AboutForm dlg = new AboutForm();
			dlg.Version = version;
			dlg.ShowDialog();
			dlg.Dispose();
		}
		
		internal static string GetVersion(object obj)
		{
			AssemblyName name = obj.GetType().Assembly.GetName();
		    // The result is the type's full name, a newline, then the assembly name followed by
		    // ".dll, " and the assembly version.
		    return obj.GetType().FullName + '\n' + name.Name + ".dll, " + name.Version.ToString();
		}
	}
}
