/*
 * Model of a straw doll that moves horizontally by its velocity and carries a 40 by 40 collision
 * box centred on its position.
 */
using System.Windows;
using GameHelper.Collisions;
using GameHelper;

namespace Gossun.Model.Characters
{
    public class StrawDoll : BaseObject
    {
        public StrawDoll()
        {
            CollisionRect col = new CollisionRect(this);
            col.indexX = -20;
            col.indexY = -20;
            col.height = 40;
            col.width = 40;
            this.collision = col;
        }

        public override void Update()
        {
            this.position.X += velocity.X;
            // Once the position is more than 40 outside either screen edge, the doll is queued for
            // deletion.
            if (this.position.X < -40 || this.position.X > 40 + GameScreen.Instance.Width)
            {
                Remove();
            }
            OnMoved(this);
        }

        public override void Remove()
        {
            // Only adds the doll to GameScreen's deletion list; the actual removal is left to
            // GameScreen.
            GameScreen.Instance.InstancesStrawDoll2Del.Add(this);
        }
    }
}
