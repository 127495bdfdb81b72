/*
 * Title screen that shows the stored high score and offers buttons to start a game or to view the
 * ranking list.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Gossun
{
    /// <summary>
    /// Silverlight用のタイトル画面
    /// </summary>
    public partial class Title : UserControl
    {
        public Title()
        {
            InitializeComponent();

            // Reads the static field directly, so it shows whatever HighScore last loaded or set,
            // or null if nothing has.
            TextBlockHighScore.Text = HighScore._highestScore;
            
        }

        //ゲーム開始ボタンが押下された時の処理
        private void StartButton_Click(object sender, RoutedEventArgs e)
        {
            BeToGame();
        }


        //ゲーム開始処理
        //「Play !」ボタンが押下されたら実行される
        private void BeToGame()
        {
            // The parent must be a PageSwitcher, and the new GameScreen is given the same switcher
            // to navigate with.
            PageSwitcher pageswitcher = this.Parent as PageSwitcher;
            
            GameScreen page = new GameScreen(pageswitcher);
            pageswitcher.Navigate(page);
        }

        private void HighScoreButton_Click(object sender, RoutedEventArgs e)
        {

            HighScoreControl.GetHighScore();
        }
    }
}
