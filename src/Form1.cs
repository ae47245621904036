/*
 * Runs a timed shooting game on the form. A 16 ms timer moves the ship, bullets and balls, tests
 * collisions, drops flagged objects and repaints. A 1 s timer spawns balls at the right edge, and
 * another 1 s timer counts down from 30. The ship follows the mouse's Y, Space fires a bullet from
 * the ship, and hitting a plain Ball scores 50.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CatShooting
{
    public partial class Form1 : Form
    {
        List<Bullet> bullets=new List<Bullet>();
        List<Ball> balls=new List<Ball>();
        Ship ship;
        Timer ballGenTimer;
        Timer countTimer;
        /// <summary>
        /// Seconds left; at zero Countdown stops spawning and itself, but the frame timer keeps
        /// running, so balls already spawned still move.
        /// </summary>
        int count=30;
        Label timerLabel;
        Label scoreLabel;
        int score = 0;
        public Form1()
        {
            InitializeComponent();
            ship = new Ship();
            Size = new Size(1080, 720);
            Timer timer = new Timer();
            timer.Interval = 16;
            timer.Tick += Update;
            timer.Start();
            ballGenTimer = new Timer();
            ballGenTimer.Interval = 1000;
            ballGenTimer.Tick += GenerateBall;
            ballGenTimer.Start();
            // 카운트 다운
            countTimer = new Timer();
            countTimer.Interval = 1000;
            countTimer.Tick += Countdown;
            countTimer.Start();
        }
        private void Countdown(object sender, EventArgs e)
        {
            count--;
            // D2 pads to two digits, e.g. 9 shows as "09".
            timerLabel.Text = count.ToString("D2");
            if(count == 0)
            {
                ballGenTimer.Stop();
                countTimer.Stop();
            }
        }
        private void GenerateBall(object sender, EventArgs e)
        {
            Random random = new Random();
            Ball ball;
            // Next(1,10) yields 1 to 9, so the values 1 and 2 make an IronBall about two times in
            // nine.
            if(random.Next(1,10)<=2)
            {
                ball = new IronBall();
            }
            else
            {
                ball = new Ball();
            }
            ball.pos.X=Size.Width;
            // Keeps the spawn at least 100 pixels from the top and bottom of the form's size.
            ball.pos.Y = random.Next(100, Size.Height-100);
            balls.Add(ball);
        }
        private void CheckCollision()
        {
            foreach(var ball in balls)
            {
                foreach (var bullet in bullets)
                {
                    float distance = (ball.pos - bullet.pos).Length();
                    if (distance<=ball.size.X/2+bullet.radius)
                    {
                        bullet.willDestroy = true;
                        ball.Hit();
                        // The exact type test excludes IronBall, whose Hit does nothing, so only
                        // plain balls score. Each overlapping bullet adds 50, even while the ball
                        // is already shrinking.
                        if(ball.GetType()==typeof(Ball))
                        {
                            score += 50;
                            scoreLabel.Text = score.ToString("D5");
                        }
                    }

                }
            }
            // Only iron balls freeze the ship, when the distance between centers is within the sum
            // of half-sizes; Ship.Stop ignores repeat calls while the ship is stopped.
            foreach(var ball in balls)
            {
                if(ball.GetType()!=typeof(IronBall))
                {
                    continue;
                }
                float distance = (ball.pos - ship.pos).Length();
                if (distance <= ball.size.X / 2 + ship.size.X / 2)
                {
                    ship.Stop();
                }
            }
        }
        private void Update(object sender, EventArgs e)
        {
            Point mouse=PointToClient(Cursor.Position);
            ship.Update(mouse.Y);
            foreach (var bullet in bullets)
            {
                bullet.Update();
            }
            foreach(var ball in balls)
            {
                ball.Update();
            }
            CheckCollision();
            // Removal waits until all updates and collision checks are done, so the foreach loops
            // above never see the lists change.
            bullets.RemoveAll(b => b.willDestroy);
            balls.RemoveAll(b => b.willDestroy);
            Invalidate();
        }
        private void Draw(object sender, PaintEventArgs e)
        {

            foreach (var bullet in bullets)
            {
                bullet.Draw(e);
            }
            foreach (var ball in balls)
            {
                ball.Draw(e);
            }
            ship.Draw(e);
        }
        private void Shoot(object sender, KeyEventArgs e)
        {
            if(e.KeyData == Keys.Space)
            {
                Bullet bullet = new Bullet();
                // Vector2 is a struct, so the bullet gets its own copy of the ship's position and
                // moves independently.
                bullet.pos = ship.pos;
                bullets.Add(bullet);
            }
        }
    }
}
