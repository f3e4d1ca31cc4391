// Stand-in for the CAD host's Open API: the Tekla.Structures.Dialog.UIControls namespace (the host's dialog controls),
// which 005 imports but whose members it does not call.
namespace Tekla.Structures.Dialog.UIControls
{
    internal static class Namespace
    {
    }
}
