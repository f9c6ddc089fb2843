// Namespaces that using directives of the program name but from which nothing is used: declared
// here, empty, so that the directives resolve.
namespace Org.Ralralor.Ma.Core
{
}

namespace org.ralralor.ma.store.maMapping
{
}

namespace org.ralralor.ma.CustomException
{
}

namespace Ralralor.Sri.mutable
{
}

namespace Ralralor.Sdmxsource.Extension.Engine
{
}

namespace Ralralor.Sdmxsource.Extension.Model
{
}
