// Stand-in for UnityScript's dynamic Array, which TargetInspector.cs builds from a list of items.
namespace UnityScript.Lang
{
	public class Array : System.Collections.ArrayList
	{
		public Array (params object[] items) : base(items) { }
	}
}
