//スプライトが参照する名前空間
namespace Gossun.Model.Utility
{
}
