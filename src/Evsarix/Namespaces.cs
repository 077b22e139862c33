/*
 * Namespaces that the callback and bridge files name in their using lines.
 */
namespace Evsarix.Bridges
{
}

namespace Evsarix.Api
{
}

namespace Evsarix.iOSBridge
{
}

namespace Evsarix.AndroidBridge
{
}
