/*
 * View for a straw doll model. It follows the model on the canvas, centred on its position, by
 * placing itself again each time the model raises Moved.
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
    public partial class StrawDoll : UserControl
    {
        double drawPosY;
        double drawPosX;
        public StrawDoll(Model.Characters.StrawDoll model)
        {
            //コンポーネントの初期化
            InitializeComponent();
            model.Moved += new System.EventHandler(_model_moved);
            // Negative half sizes centre the control: a 40 by 40 control with the model at (60,
            // 50) goes to left 40, top 30.
            drawPosY = -0.5 * this.Height;
            drawPosX = -0.5 * this.Width;
            // Back-reference so the model can reach its view.
            model.usercontrol = this;
            SetProperty(model);
        }

        private void _model_moved(object sender, System.EventArgs e)
        {
            SetProperty((Gossun.Model.Characters.StrawDoll)sender);
        }

        private void SetProperty(Gossun.Model.Characters.StrawDoll model)
        {
            this.SetValue(Canvas.LeftProperty, model.position.X + drawPosX);
            this.SetValue(Canvas.TopProperty, model.position.Y + drawPosY);
        }
    }
}
