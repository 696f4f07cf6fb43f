// Namespaces that the task adapters name in their using lines, though nothing of them is called
// there.
namespace SPACommon.Belrovel
{
    internal static class NamespaceDoc
    {
    }
}

namespace SPACommon.Utility
{
    internal static class NamespaceDoc
    {
    }
}

namespace SPACommon.Field
{
    internal static class NamespaceDoc
    {
    }
}
