/*
 * An effect queues itself for removal on its 30th update, half a second at the screen's tick rate,
 * and GameScreen then sweeps it away.
 */
namespace Gossun.Model.Effect
{
    /// <summary>
    /// 数フレームで消えるエフェクト
    /// </summary>
    public class Effect : BaseObject
    {
        int count;

        public override void Update()
        {
            count++;
            if (count == 30)
            {
                Remove();
            }
        }

        public override void Remove()
        {
            GameScreen.Instance.InstancesEffect2Del.Add(this);
        }
    }
}
