// Stand-ins for Boo.Lang, of which only the namespace is used, and UnityScript.Lang.Array, which
// is only constructed.
namespace Boo.Lang
{
	public static class Builtins { }
}

namespace UnityScript.Lang
{
	public class Array { }
}
