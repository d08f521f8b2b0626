// LiveMainFormIP imports this namespace and uses nothing from it.
namespace Lorvolin.Bus.Asx.Logic.Mic
{
}
