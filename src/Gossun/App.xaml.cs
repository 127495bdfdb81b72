/*
 * At startup, loads the high score before any page shows, then opens a minimizable, non-resizable
 * window that sizes itself to a new Page.
 */
using System.Windows;

namespace Gossun
{
    public partial class App : Application
    {
        /// <summary>
        /// ハイスコアを読み込んで、ページを表示する
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            HighScore.ReadHighScore();

            Window window = new Window();
            window.Title = "Gossun";
            window.SizeToContent = SizeToContent.WidthAndHeight;
            window.ResizeMode = ResizeMode.CanMinimize;
            window.Content = new Page();
            window.Show();
        }
    }
}
