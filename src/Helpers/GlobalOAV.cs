/*
 * Turns a transaction's key attribute names into a parameter list of input variables and into
 * variables based on those attributes.
 */
namespace PuntoExe.Patterns.PXOAV.Helpers
{
	using System.Linq;

	using Artech.Genexus.Common.Objects;
	using PuntoExe.Patterns.PXTools.Helper;

	public static class GlobalOAV
	{
		public static string ParmInTrnKeysAsVariables(Transaction trn)
		{
			// Keys keep their order, so keys CompanyId and ProductId give "in:&CompanyId,
			// in:&ProductId".
			return string.Join(", ", trn.Keys.Select(key => "in:&" + key));
		}

		public static void VariablesTrnKeys(Transaction trn, ObjectVariables variables)
		{
			// Each variable takes the key's name and an empty description.
			foreach (string key in trn.Keys)
				variables.AddBasedOnAttribute(key, "", key);
		}
	}
}
