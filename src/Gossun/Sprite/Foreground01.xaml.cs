/*
 * View for the foreground model, placed once at construction so the model's position sits at the
 * control's bottom centre.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace Gossun.Sprite
{
    public partial class Foreground01 : UserControl
    {
        double drawPosY;
        double drawPosX;
        public Foreground01(Model.Foreground01 model)
        {
            // コンポーネントの初期化
            InitializeComponent();
            model.Moved += new System.EventHandler(_model_moved);
            // Uses the full height upward rather than half, so the model's y marks the bottom
            // edge.
            drawPosY = -this.Height;
            drawPosX = -0.5 * this.Width;

            SetProperty(model);
        }

        /// <summary>
        /// Nothing is done here, so the control stays where the constructor put it.
        /// </summary>
        private void _model_moved(object sender, System.EventArgs e)
        {
        }

        private void SetProperty(Model.Foreground01 model)
        {
            this.SetValue(Canvas.LeftProperty, model.position.X + drawPosX);
            this.SetValue(Canvas.TopProperty, model.position.Y + drawPosY);
        }

    }
}
