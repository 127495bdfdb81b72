/*
 * Switches screens by making the given control its whole content, replacing the previous one.
 */
using System.Windows.Controls;

namespace Gossun
{
    /// <summary>
    /// 表示する画面を切り替える
    /// </summary>
    public class PageSwitcher : UserControl
    {
        public void Navigate(UserControl page)
        {
            this.Content = page;
        }
    }
}
