/*
 * Reports whether an instance names any classes, that is, whether the list is non-empty.
 */
namespace PuntoExe.Patterns.PXOAV.Helpers
{
	using System.Collections.Generic;

	public static class InstanceHelper
	{
		public static bool HasClasses(List<string> classes)
		{
			return classes.Count > 0;
		}
	}
}
