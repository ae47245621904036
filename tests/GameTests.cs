/*
 * xUnit tests for the shooting game in Form1. Each test gets a fresh form, reaches its private
 * fields and handlers through reflection, and feeds it input by moving the real cursor or calling
 * OnKeyDown. It then checks the game through the labels, the object lists and the colours drawn on
 * screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Numerics;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CatShooting
{
    /// <summary>
    /// Drives the real Form1 as Program starts it. Its timers don't tick without a message loop,
    /// so the tests call the tick handlers themselves.
    /// </summary>
    public class GameTests : IDisposable
    {
        // The placeholder images' colours.
        static readonly int BallColor = Color.FromArgb(0xFF, 0xC0, 0x00).ToArgb();
        /// <summary>
        /// The tests tell a plain ball from an iron one, and a normal ship from a stunned one, only
        /// by these colours.
        /// </summary>
        static readonly int IronColor = Color.FromArgb(0x60, 0x60, 0x60).ToArgb();
        static readonly int ShipColor = Color.FromArgb(0x20, 0x60, 0xE0).ToArgb();
        static readonly int DamagedColor = Color.FromArgb(0xE0, 0x20, 0x20).ToArgb();
        readonly Form1 form = new Form1();

        /// <summary>
        /// The form is shown so that PointToScreen and DrawToBitmap have a live window to work
        /// with.
        /// </summary>
        public GameTests()
        {
            form.Show();
        }
        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null, so the
        /// call fails with a NullReferenceException.
        /// </summary>
        static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }
        static void Call(object target, string name, params object[] args)
        {
            target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }
        /// <summary>
        /// Calls a private timer handler with the form as sender. This stands in for a timer tick.
        /// </summary>
        void Tick(string handler = "Update")
        {
            Call(form, handler, form, EventArgs.Empty);
        }
        void Press(Keys key)
        {
            Call(form, "OnKeyDown", new KeyEventArgs(key));
        }
        /// <summary>
        /// Moves the real mouse cursor, so the cursor is shared by every test. Only y matters, and
        /// it is given in the form's client coordinates.
        /// </summary>
        void MouseAt(int y)
        {
            Cursor.Position = form.PointToScreen(new Point(300, y));
        }
        List<Bullet> Bullets { get { return (List<Bullet>)Field(form, "bullets"); } }
        List<Ball> Balls { get { return (List<Ball>)Field(form, "balls"); } }
        Ship Ship { get { return (Ship)Field(form, "ship"); } }
        Timer StunTimer { get { return (Timer)Field(Ship, "timer"); } }
        string Text(string label) { return ((Label)Field(form, label)).Text; }
        /// <summary>
        /// Renders the whole form and reads the colour at one position. The float coordinates are
        /// cut to whole pixels.
        /// </summary>
        int PixelAt(Vector2 pos)
        {
            using (var bmp = new Bitmap(form.Width, form.Height))
            {
                form.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                return bmp.GetPixel((int)pos.X, (int)pos.Y).ToArgb();
            }
        }
        /// <summary>
        /// Places a ball by hand in the live list, which skips the random spawning.
        /// </summary>
        Ball Put(Ball ball, float x, float y)
        {
            ball.pos = new Vector2(x, y);
            Balls.Add(ball);
            return ball;
        }

        [Fact]
        public void StartsAndPaintsShipAndBalls()
        {
            MouseAt(300);
            Tick("GenerateBall");
            for (int i = 0; i < 20; i++) Tick();
            Assert.Equal(new Size(1080, 720), form.Size);
            Assert.Equal("00000", Text("scoreLabel"));
            Assert.Equal(ShipColor, PixelAt(Ship.pos));
            Assert.Contains(PixelAt(Balls[0].pos), new[] { BallColor, IronColor });
        }

        [Fact]
        public void ShipFollowsMouseHeight()
        {
            MouseAt(300);
            Tick();
            Assert.Equal(300, Ship.pos.Y);
            MouseAt(450);
            Tick();
            Assert.Equal(450, Ship.pos.Y);
        }

        [Fact]
        public void SpaceShootsBulletThatFliesOffTheRight()
        {
            // A key other than Space must not fire.
            Press(Keys.A);
            Assert.Empty(Bullets);
            Press(Keys.Space);
            Bullet bullet = Assert.Single(Bullets);
            Assert.Equal(Ship.pos, bullet.pos);
            Tick();
            // The bullet moves 10 pixels to the right each tick. It is still in the list after 98
            // ticks and is gone on the 99th.
            Assert.Equal(Ship.pos.X + 10, bullet.pos.X);
            for (int i = 0; i < 97; i++) Tick();
            Assert.Single(Bullets);
            Tick();
            Assert.Empty(Bullets);
        }

        [Fact]
        public void BallsSpawnAtTheRightEdgeAndDriftOffTheLeft()
        {
            Tick("GenerateBall");
            Ball ball = Assert.Single(Balls);
            Assert.True(ball.GetType() == typeof(Ball) || ball is IronBall);
            Assert.Equal(1080, ball.pos.X);
            Assert.InRange(ball.pos.Y, 100, 619);
            Tick();
            // The drift per tick is measured, not assumed. For a step of 4, a ball at 1080 reaches
            // 0 after 270 ticks and is removed on tick 271, which is 1080 / 4 + 1.
            int step = 1080 - (int)ball.pos.X, ticks = 1;
            Assert.True(step > 0);
            for (; Balls.Count > 0; ticks++) Tick();
            Assert.Equal(1080 / step + 1, ticks);
        }

        [Fact]
        public void BulletHittingABallScores50AndTheBallShrinksAway()
        {
            MouseAt(300);
            Tick();
            Ball ball = Put(new Ball(), 400, 300);
            Press(Keys.Space);
            while (Bullets.Count > 0) Tick();
            Assert.Equal("00050", Text("scoreLabel"));
            // One tick after the score, the hit ball reads 85 wide. It is removed on the 7th tick
            // after scoring.
            Tick();
            Assert.Equal(85, ball.size.X);
            for (int i = 0; i < 5; i++) Tick();
            Assert.Single(Balls);
            Tick();
            Assert.Empty(Balls);
        }

        [Fact]
        public void IronBallIgnoresBulletsAndStunsTheShipOnce()
        {
            MouseAt(300);
            Tick();
            Ball iron = Put(new IronBall(), 700, 300);
            Press(Keys.Space);
            Bullet bullet = Bullets[0];
            while (Bullets.Count > 0) Tick();
            // The bullet is removed before the right edge, so the iron ball stopped it without
            // being scored or shrinking.
            Assert.True(bullet.pos.X < 1080);
            Tick();
            Assert.Equal(100, iron.size.X);
            Assert.Equal("00000", Text("scoreLabel"));
            // Ticks until the iron ball reaches the ship and creates the stun timer, giving up
            // after 100 ticks.
            for (int i = 0; StunTimer == null && i < 100; i++) Tick();
            Timer stun = StunTimer;
            MouseAt(500);
            Tick();
            Assert.Equal(300, Ship.pos.Y);
            Assert.Equal(DamagedColor, PixelAt(Ship.pos));
            // While stunned, the ship ignores the mouse and keeps the same timer, so it is stunned
            // once.
            Assert.Same(stun, StunTimer);
            // The stun timer never ticks here, so calling Restart stands in for it expiring.
            Call(Ship, "Restart", stun, EventArgs.Empty);
            Tick();
            Assert.Equal(500, Ship.pos.Y);
            Assert.Equal(ShipColor, PixelAt(Ship.pos));
        }

        [Fact]
        public void CountdownStopsSpawningAtZero()
        {
            // The first tick shows 29, and the label is padded to two digits.
            Tick("Countdown");
            Assert.Equal("29", Text("timerLabel"));
            for (int i = 0; i < 28; i++) Tick("Countdown");
            Assert.Equal("01", Text("timerLabel"));
            Assert.True(((Timer)Field(form, "ballGenTimer")).Enabled);
            Tick("Countdown");
            Assert.Equal("00", Text("timerLabel"));
            Assert.False(((Timer)Field(form, "ballGenTimer")).Enabled);
            Assert.False(((Timer)Field(form, "countTimer")).Enabled);
        }

        [Fact]
        public void CollisionsCountUpToBothRadiiAndOnlyIronBallsHitTheShip()
        {
            // Bullet-to-ball distances of 60 and 61 set the boundary: touching at exactly the sum
            // of the radii counts as a hit. The iron ball at 161 misses, then hits at 160 after
            // the decrement.
            Put(new Ball(), 560, 300);
            Put(new Ball(), 561, 500);
            Bullets.Add(new Bullet { pos = new Vector2(500, 300) });
            Bullets.Add(new Bullet { pos = new Vector2(500, 500) });
            Put(new Ball(), Ship.pos.X, Ship.pos.Y);
            Ball iron = Put(new IronBall(), Ship.pos.X + 161, Ship.pos.Y);
            Call(form, "CheckCollision");
            Assert.True(Bullets[0].willDestroy);
            Assert.False(Bullets[1].willDestroy);
            Assert.Equal("00050", Text("scoreLabel"));
            Assert.Null(StunTimer);
            iron.pos.X--;
            Call(form, "CheckCollision");
            Assert.NotNull(StunTimer);
        }
    }
}
