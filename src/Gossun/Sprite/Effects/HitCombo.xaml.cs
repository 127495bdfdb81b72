/*
 * Combo hit effect view, centred once on the effect's position at construction, that starts its
 * Storyboard1 animation on itself once loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Gossun.Sprite.Effects
{
    public partial class HitCombo : UserControl
    {
        double drawPosY;
        double drawPosX;
        public HitCombo(Model.Effect.Effect ef)
        {
            InitializeComponent();
            ef.usercontrol = this;
            drawPosY = -0.5 * this.Height;
            drawPosX = -0.5 * this.Width;
            this.SetValue(Canvas.LeftProperty, ef.position.X + drawPosX);
            this.SetValue(Canvas.TopProperty, ef.position.Y + drawPosY);
        }

        //リソースのストーリーボード。このエフェクト自身をアニメーションさせる。
        Storyboard Storyboard1
        {
            get
            {
                Storyboard storyboard = (Storyboard)Resources["Storyboard1"];
                // Each access points the resource storyboard at this control before returning it.
                Storyboard.SetTarget(storyboard, this);
                return storyboard;
            }
        }

        private void userControl_Loaded(object sender, RoutedEventArgs e)
        {
            Storyboard1.Begin();
        }


    }
}
