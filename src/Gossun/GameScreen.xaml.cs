/*
 * Runs one game: a DispatcherTimer calls Update about 60 times a second, and each tick moves
 * Alice, the spike, the clouds and the straw dolls, spawns dolls from StageData, scores dolls the
 * spike touches and advances stages until End hands over to GameOver. Removal is deferred: objects
 * go into the public InstancesStrawDoll2Del and InstancesEffect2Del lists (Effect reaches them
 * through the static Instance), and Sweep drops them only after the tick's loops over the live
 * lists. The mouse handlers only set Clicked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using GameHelper.Collisions;
using Gossun.Def;
using Gossun.Model;
using Gossun.Model.Background;
using Gossun.Model.Characters;
using Gossun.Model.Effect;

namespace Gossun
{
    /// <summary>
    /// ゲーム画面。ステージのわら人形を順に出し、五寸釘が刺さったら得点。
    /// </summary>
    public partial class GameScreen : UserControl
    {
        public enum SETYPE
        {
            Gosu
        }

        /// <summary>
        /// Set by the constructor, so the most recently built screen is the one Effect.Remove
        /// reports to.
        /// </summary>
        public static GameScreen Instance;
        public static readonly Point SpikeReadyPoint = new Point(320, 60);
        public static readonly Point SpikeStrikedPoint = new Point(320, 300);
        const double StrawDollSpeed = 3;
        const int EnterInterval = 60;
        const int NailPoint = 1000;

        //マウスの左ボタンの状態。今と前のフレームの終わり。
        public bool Clicked;
        /// <summary>
        /// Copied from Clicked at the end of each completed tick, so during a tick the pair shows
        /// whether the button changed since the previous one.
        /// </summary>
        public bool LastClicked;
        public Spike Spike = new Spike();
        public List<StrawDoll> InstancesStrawDoll2Del = new List<StrawDoll>();
        public List<Effect> InstancesEffect2Del = new List<Effect>();

        PageSwitcher pageswitcher;
        DispatcherTimer timer = new DispatcherTimer();
        SoundPlayer gosu = new SoundPlayer("Sound/Gosu.wav");
        Alice alice = new Alice();
        List<Cloud> clouds = new List<Cloud>();
        List<StrawDoll> strawDolls = new List<StrawDoll>();
        List<Effect> effects = new List<Effect>();
        /// <summary>
        /// Index into StageData.Stagedatas.
        /// </summary>
        int stage;
        /// <summary>
        /// How many of the current stage's dolls have appeared so far.
        /// </summary>
        int entered;
        /// <summary>
        /// Ticks left before the next doll may enter.
        /// </summary>
        int wait;
        /// <summary>
        /// Hits since Alice was last Ready.
        /// </summary>
        int combo;
        int score;

        public GameScreen(PageSwitcher pageswitcher)
        {
            InitializeComponent();
            Instance = this;
            this.pageswitcher = pageswitcher;

            AddCloud(Cloud01, 0.5);
            AddCloud(Cloud02, 0.8);
            Spike.position = SpikeReadyPoint;
            Add(new Sprite.Characters.Spike(Spike), 1);
            Model.Foreground01 foreground = new Model.Foreground01();
            // Horizontal middle of the screen, on its bottom edge.
            foreground.position = new Point(Width / 2, Height);
            Add(new Sprite.Foreground01(foreground), 2);

            // One sixtieth of a second, so EnterInterval's 60 ticks come to about one second.
            timer.Interval = TimeSpan.FromSeconds(1.0 / 60);
            timer.Tick += new EventHandler(Update);
            timer.Start();
        }

        /// <summary>
        /// The cloud starts where the XAML laid its control out.
        /// </summary>
        void AddCloud(UserControl view, double speed)
        {
            Cloud cloud = new Cloud();
            cloud.usercontrol = view;
            cloud.position = new Point(Canvas.GetLeft(view), Canvas.GetTop(view));
            cloud.velocity = new Point(speed, 0);
            // Only X is written back, so on screen a cloud moves only sideways.
            cloud.Moved += (sender, e) => Canvas.SetLeft(view, cloud.position.X);
            clouds.Add(cloud);
        }

        /// <summary>
        /// Z order in use: dolls 0, spike 1, foreground 2, effects 3, so the foreground covers
        /// dolls and spike and effects draw on top.
        /// </summary>
        void Add(UserControl sprite, int zIndex)
        {
            Canvas.SetZIndex(sprite, zIndex);
            LayoutRoot.Children.Add(sprite);
        }

        public void Play(SETYPE se)
        {
            gosu.Play();
        }

        /// <summary>
        /// 1フレームの処理
        /// </summary>
        void Update(object sender, EventArgs e)
        {
            alice.Update();
            Spike.Update();
            foreach (Cloud cloud in clouds)
            {
                cloud.Update();
            }
            // Enter runs before the doll updates, so a doll spawned this tick also moves this
            // tick.
            Enter();
            foreach (StrawDoll strawDoll in strawDolls)
            {
                strawDoll.Update();
            }
            // Checked before the hit tests, so only removals queued by the updates above end the
            // game; anything queued later in the tick is cleared by Sweep before the next check.
            if (InstancesStrawDoll2Del.Count > 0)
            {
                //わら人形が渡りきった
                End(false);
                return;
            }
            if (alice.status == Alice.Status.Ready)
            {
                combo = 0;
            }
            foreach (StrawDoll strawDoll in strawDolls)
            {
                if (CollisionHelper.IsHit(Spike.collision, strawDoll.collision))
                {
                    Nail(strawDoll);
                }
            }
            foreach (Effect effect in effects)
            {
                effect.Update();
            }
            // Removal waits until here, after all loops over strawDolls and effects in this tick.
            Sweep(strawDolls, InstancesStrawDoll2Del);
            Sweep(effects, InstancesEffect2Del);

            // A stage ends once all its dolls have entered and none are left; with three stages,
            // emptying stage index 2 makes stage 3, equal to Count, and the game ends as a clear.
            // wait is not reset, so the next stage's first doll enters as soon as it runs out.
            if (entered == StageData.Stagedatas[stage].data.Count && strawDolls.Count == 0)
            {
                stage++;
                entered = 0;
                if (stage == StageData.Stagedatas.Count)
                {
                    End(true);
                    return;
                }
            }
            LastClicked = Clicked;
        }

        //ステージのわら人形を一体ずつ出す
        void Enter()
        {
            List<Data> data = StageData.Stagedatas[stage].data;
            wait--;
            // wait starts at 0, so the first doll enters on the first tick; after that dolls come
            // EnterInterval ticks apart.
            if (entered < data.Count && wait <= 0)
            {
                StrawDoll strawDoll = new StrawDoll();
                strawDoll.position = new Point(data[entered].x, data[entered].y);
                // Dolls starting left of the middle walk right, the rest walk left: a doll at x =
                // -40 gets velocity (3, 0).
                strawDoll.velocity = new Point(data[entered].x < Width / 2 ? StrawDollSpeed : -StrawDollSpeed, 0);
                Add(new Sprite.Characters.StrawDoll(strawDoll), 0);
                strawDolls.Add(strawDoll);
                entered++;
                wait = EnterInterval;
            }
        }

        //五寸釘が刺さった。1回の打ち込みで2体目からはコンボ。
        void Nail(StrawDoll strawDoll)
        {
            combo++;
            // Each hit adds 1,000 whatever the combo; two dolls in one strike from 0 show "2,000",
            // the invariant N0 form.
            score += NailPoint;
            ScoreText.Text = score.ToString("N0", CultureInfo.InvariantCulture);
            Effect effect = new Effect();
            effect.position = strawDoll.position;
            Add(combo == 1 ? (UserControl)new Sprite.Effects.Hit(effect) : new Sprite.Effects.HitCombo(effect), 3);
            effects.Add(effect);
            strawDoll.Remove();
        }

        /// <summary>
        /// Drops each queued object from its live list and its control from LayoutRoot, then
        /// empties the queue; a duplicate entry finds nothing the second time in List.Remove.
        /// </summary>
        void Sweep<T>(List<T> instances, List<T> removed) where T : BaseObject
        {
            foreach (T instance in removed)
            {
                instances.Remove(instance);
                LayoutRoot.Children.Remove(instance.usercontrol);
            }
            removed.Clear();
        }

        //ゲーム終了。ハイスコアを更新したら保存して、ゲームオーバー画面へ。
        void End(bool isAllClear)
        {
            // Stopping the timer first keeps further ticks from running on this screen once it is
            // replaced.
            timer.Stop();
            GameOver gameover = new GameOver(this);
            gameover.Score = score;
            gameover.IsAllClear = isAllClear;
            // The stored high score is text with thousands separators, so "12,345" parses to
            // 12345; only a strictly higher score replaces and saves it.
            if (score > int.Parse(HighScore._highestScore, NumberStyles.AllowThousands, CultureInfo.InvariantCulture))
            {
                // Same N0 form, e.g. 12000 becomes "12,000", so the next parse reads it back.
                HighScore._highestScore = score.ToString("N0", CultureInfo.InvariantCulture);
                HighScore.WriteOutHighScore();
                gameover.IsNewHighScore = true;
            }
            pageswitcher.Navigate(gameover);
        }

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Clicked = true;
        }

        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Clicked = false;
        }
    }
}
