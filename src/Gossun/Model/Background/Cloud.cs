/*
 * Scrolls a background cloud to the right by its velocity on each update. Once it passes 200
 * beyond the screen width it wraps back to x -200, so it re-enters from the left.
 */
using System.Windows;

namespace Gossun.Model.Background
{
    public class Cloud : BaseObject 
    {
        public override void Update()
        {
            position.X += velocity.X;
            if (position.X > GameScreen.Instance.Width + 200)
            {
                position.X = -200;
            }
            OnMoved(this);
        }

        public override void Remove()
        {
        }
    }
}
