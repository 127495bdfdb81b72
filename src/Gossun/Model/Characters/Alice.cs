/*
 * Drives the strike. In Ready, a new click moves the spike to its strike point, turns its
 * collision on and plays a sound. After 45 more updates the spike returns to its ready point and
 * Alice becomes ready again.
 */
using System.Windows;

namespace Gossun.Model.Characters
{
    public class Alice : BaseObject
    {
        public enum Status
        {
            Gossun, Ready
        }
        public Status status = Status.Ready;
        public int substatus;
        public override void Update()
        {
            if (status == Status.Ready)
            {
                // Fires on the rising edge only: Clicked must be true and differ from LastClicked,
                // so holding the button down does not strike again.
                if (GameScreen.Instance.LastClicked != GameScreen.Instance.Clicked && GameScreen.Instance.Clicked == true)
                {
                    status = Status.Gossun;
                    substatus = 0;
                    GameScreen.Instance.Spike.position = GameScreen.SpikeStrikedPoint;
                    GameScreen.Instance.Spike.collision.IsToCheck = true;
                    GameScreen.Instance.Play(GameScreen.SETYPE.Gosu);

                }
            }
            else
            {
                // Counts updates since the strike; clicks are ignored until the count reaches 45.
                substatus++;
                if (substatus == 45)
                {
                    status = Status.Ready;
                    GameScreen.Instance.Spike.position = GameScreen.SpikeReadyPoint;
                }
            }
            OnMoved(this);
        }

        public override void Remove()
        {
        }
    }
}
