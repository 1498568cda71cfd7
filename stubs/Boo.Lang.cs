// Stand-in for Boo's runtime (Boo.Lang), which NuGet does not serve here.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Boo's + joins a string and a value's text.
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}
