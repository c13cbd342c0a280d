// Stand-in for the Boo scripting runtime (Boo.Lang.Runtime), which no registry serves: only the
// string join that remove_material calls.
namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
	}
}
