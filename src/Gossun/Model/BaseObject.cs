/*
 * Base for Gossun game objects: adds the control that shows the object, a Moved event a view can
 * follow, an Update that does nothing unless overridden, and a Remove every subclass must supply.
 */
using System;
using System.Windows.Controls;

namespace Gossun.Model
{
    /// <summary>
    /// ゲーム中の物体。usercontrolはそれを表示するスプライト。
    /// </summary>
    public abstract class BaseObject : GameHelper.Model.Object
    {
        public UserControl usercontrol;
        public event EventHandler Moved;

        public void OnMoved(object sender)
        {
            if (Moved != null)
            {
                Moved(sender, EventArgs.Empty);
            }
        }

        public virtual void Update()
        {
        }

        public abstract void Remove();
    }
}
