/*
 * View for the spike model. It places itself on the canvas so that the model's position is the
 * centre of the control, and repositions whenever the model raises Moved.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Gossun.Model.Characters;
using System.Windows.Media.Effects;
using Gossun.Model.Utility;


namespace Gossun.Sprite.Characters
{
    public partial class Spike : UserControl
    {
        double drawPosY;//画像の描画座標。画像サイズの半分。
        double drawPosX;//雑魚キャラと同じ
        public Spike(Model.Characters.Spike model)
        {
            //コンポーネントの初期化
            InitializeComponent();

            model.Moved += new System.EventHandler(_model_moved);
            // Half the control's size, as negative offsets. A control 40 wide and 200 tall with
            // the model at (100, 300) is placed at left 80, top 200.
            drawPosY = -0.5 * this.Height;
            drawPosX = -0.5 * this.Width;
            // Gives the model a reference back to this view.
            model.usercontrol = this;
            SetProperty(model);
        }

        private void _model_moved(object sender, System.EventArgs e)
        {
            SetProperty((Gossun.Model.Characters.Spike)sender);
        }

        private void SetProperty(Gossun.Model.Characters.Spike model)
        {
            this.SetValue(Canvas.LeftProperty, model.position.X + drawPosX);
            this.SetValue(Canvas.TopProperty, model.position.Y + drawPosY);
        }
    }
}
