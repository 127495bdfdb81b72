/*
 * Game-over screen that shows the final score and returns to the title on a click or a button
 * press. Callers set Score, IsAllClear and IsNewHighScore before the control loads. The Loaded
 * handler reads the two flags once, to hide the game-over image and to open the high-score posting
 * form.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Gossun
{
    /// <summary>
    /// ハイスコアなどを表示する。
    /// </summary>
    public partial class GameOver : UserControl
    {
        int score;

        /// <summary>
        /// スコアを表示する。
        /// </summary>
        public int Score
        {
            set
            {
                score = value;
                // Invariant N0 formatting adds thousands separators and no decimals, so 12345
                // shows as 12,345 in any user culture.
                ScoreText.Text = score.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public bool IsAllClear = false;
        public bool IsNewHighScore = false;

        /// <summary>
        /// 初期化
        /// </summary>
        public GameOver(FrameworkElement parent)
        {
            InitializeComponent();

        }

        /// <summary>
        /// マウスが押されたら、タイトルに戻る
        /// </summary>
        private void UserControl_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The parent must be a PageSwitcher; each return builds a fresh Title.
            PageSwitcher pageswitcher = this.Parent as PageSwitcher;
            Title page = new Title();
            pageswitcher.Navigate(page);
        }

        private void BtnToTitle_Click(object sender, RoutedEventArgs e)
        {
            PageSwitcher pageswitcher = this.Parent as PageSwitcher;
            Title page = new Title();
            pageswitcher.Navigate(page);
        }

        
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (IsAllClear)
            {//STAGE 3コンプリートだったら
                GameOver01Image.Visibility = Visibility.Collapsed;
            }

            if(IsNewHighScore)//ハイスコアを更新してたら
            {
                HighScoreControl.Visibility = Visibility.Visible;//ハイスコアフォームひょうじしたれ
                // The posting form gets the plain number, for example 12345 rather than the 12,345
                // shown on screen.
                HighScoreControl.Score = score.ToString();
            }
        }
    }
}
