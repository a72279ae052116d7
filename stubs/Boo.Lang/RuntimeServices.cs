// Stand-in for the Boo runtime that UnityScript code runs on: only RuntimeServices.op_Addition,
// which fps.cs calls to join two strings.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition (string lhs, string rhs) { return lhs + rhs; }
	}
}
