// Stand-in for Boo's runtime (Boo.Lang), which NuGet does not serve here: only the one method that src/ calls.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Boo's + on a string and a value joins the string with the value's text.
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
    }
}
