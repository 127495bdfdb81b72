/*
 * Scenery object whose Remove is empty, so it queues nothing for removal.
 */
namespace Gossun.Model
{
    /// <summary>
    /// 画面下の前景
    /// </summary>
    public class Foreground01 : BaseObject
    {
        public override void Remove()
        {
        }
    }
}
