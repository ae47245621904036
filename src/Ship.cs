/*
 * Represents the player's ship, which tracks the mouse Y each frame while moving. Once Stop is
 * called it freezes and is drawn with its damaged image. Stop starts a 3-second timer whose
 * Restart handler stops the timer and resumes movement. The state check in Stop means further
 * collisions during the freeze do not restart the countdown.
 */
using System;
using System.Windows.Forms;

namespace CatShooting
{
    class Ship
    {
        System.Drawing.Image img;
        System.Drawing.Image damagedImg;
        public System.Numerics.Vector2 pos;
        public System.Numerics.Vector2 size;
        enum State { Move,Stop }
        State state = State.Move;
        Timer timer;
        public Ship()
        {
            img = System.Drawing.Image.FromFile("./ship.png");
            damagedImg = System.Drawing.Image.FromFile("./damagedShip.png");
            // X stays fixed at 100; only Y is ever changed, and only by Update.
            pos = new System.Numerics.Vector2(100, 100);
            size = new System.Numerics.Vector2(220, 220);
        }
        public void Draw(PaintEventArgs e)
        {
            System.Drawing.Image drawImg=state==State.Move ? img:damagedImg;
            e.Graphics.DrawImage(drawImg, pos.X-size.X/2, pos.Y-size.Y/2, size.X, size.Y);
        }
        public void Update(int mousePosY)
        {
            if (state == State.Move)
            {
                pos.Y = mousePosY;
            }
        }
        private void Restart(object sender,EventArgs e)
        {
            timer.Stop();
            state = State.Move;
        }
        public void Stop()
        {
            if (state != State.Move) return;
            state = State.Stop;
            timer = new Timer();
            timer.Interval = 3000;
            timer.Tick += Restart;
            timer.Start();
        }
    }
}
