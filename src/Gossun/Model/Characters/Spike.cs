/*
 * Model of the spike. It carries a 40 by 200 collision box centred on its position, which stays
 * off until a strike turns it on.
 */
using System.Windows;
using GameHelper.Collisions;
using GameHelper;

namespace Gossun.Model.Characters
{
    public class Spike : BaseObject
    {
        public Spike()
        {
            CollisionRect col = new CollisionRect(this);
            col.indexX = -20;
            col.indexY = -100;
            col.height = 200;
            col.width = 40;
            // Starts off, so the spike hits nothing while it waits at its ready point.
            col.IsToCheck = false;
            this.collision = col;
        }

        public override void Update()
        {
            OnMoved(this);
        }

        public override void Remove()
        {
        }
    }
}
