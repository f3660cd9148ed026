using OBROVEL.Core;

namespace OBROVEL.Core
{
}
