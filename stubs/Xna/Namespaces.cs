// Stand-in for XNA Game Studio 3.1: the project's files import Microsoft.Xna.Framework.Media and .Net but call
// nothing from them, so these namespaces hold no public type.
namespace Microsoft.Xna.Framework.Media { internal static class Namespace { } }
namespace Microsoft.Xna.Framework.Net { internal static class Namespace { } }
