/*
 * A panel that lets the player post a score under a name and view the ranking list. Requests go to
 * a Ranking object, and the panel reacts to its two events. An error shows a message box and
 * re-enables submitting; received data fills the grid and switches from the posting canvas to the
 * result panel. Cancel and close hide the whole control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using GameHelper;

namespace Gossun
{
    public partial class FormPostingHighScore : UserControl
    {
        string score;
        public string Score
        {
            set
            {
                // Stored as the string that BtnSubmit_Click later posts, and shown on screen at
                // the same time.
                score = value;
                this.TextBlockScore.Text = value;
            }
        }

        Ranking ranking = new Ranking();

        public FormPostingHighScore()
        {
            InitializeComponent();

            ranking.RankingError += new Ranking.RankingErrorHandler(error);
            ranking.RankingReceive += new Ranking.RankingReceiveHandler(receive);

            // The result panel starts hidden, so only the posting form shows until scores arrive.
            Result.Visibility = Visibility.Collapsed;
        }

        private void BtnSubmit_Click(object sender, RoutedEventArgs e)
        {
            if (TextName.Text == "")
            {
                MessageBox.Show("Input your name.");
                return;
            }
            ranking.PostScore(TextName.Text, score);
            // Disabled so the same score is not posted twice while waiting. The error handler
            // turns it back on; a successful receive leaves it off.
            BtnSubmit.IsEnabled = false;
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            ranking.Cancel();
            PostingCanvas.Visibility = Visibility.Collapsed;
            Result.Visibility = Visibility.Collapsed;
            this.Visibility = Visibility.Collapsed;
            
        }

        public void GetHighScore()
        {
            // The result panel shows straight away, and the grid fills when the receive event
            // fires.
            PostingCanvas.Visibility = Visibility.Collapsed;
            Result.Visibility = Visibility.Visible;
            ranking.GetScore();
            this.Visibility = Visibility.Visible;
        }

        private void error(object sender, RankingErrorEventArgs e)
        {
            MessageBox.Show(e.Error);
            BtnSubmit.IsEnabled = true;
        }

        private void receive(object sender, RankingReceiveEventArgs e)
        {
            DataGridRanking.ItemsSource = e.data;
            PostingCanvas.Visibility = Visibility.Collapsed;
            Result.Visibility = Visibility.Visible;
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            PostingCanvas.Visibility = Visibility.Collapsed;
            Result.Visibility = Visibility.Collapsed;
            this.Visibility = Visibility.Collapsed;
        }
    }
}
