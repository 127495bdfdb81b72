namespace Gossun.Model.Utility
{
}
