/*
 * Models a target that drifts left across the form and, once struck, shrinks until it vanishes.
 * Form1 calls Update every tick, removes the ball when willDestroy is set, and calls Draw while
 * painting. Hit switches it from moving to shrinking, and IronBall reuses the class with its own
 * image and speed.
 */
using System;
using System.Windows.Forms;

namespace CatShooting
{
    class Ball
    {
        protected System.Drawing.Image img;
        // Loaded once and shared by every ball, so spawning loads and leaks no image.
        static readonly System.Drawing.Image ballImg = System.Drawing.Image.FromFile("./ball.png");
        public System.Numerics.Vector2 pos;
        public System.Numerics.Vector2 size;
        enum State
        {
            Move, Hit, Destroy
        }
        State state = State.Move;
        protected int speed=0;
        public bool willDestroy = false;
        public Ball()
        {
            pos = new System.Numerics.Vector2(0, 0);
            size = new System.Numerics.Vector2(100, 100);
            Random random = new Random();
            // Next's upper bound is exclusive, so speed is 3 to 8 pixels per tick.
            speed=random.Next(3, 9);
            img= ballImg;
        }
        public virtual void Hit()
        {
            state = State.Hit;
        }
        public void Update()
        {
            if(state== State.Move)
            {
                pos.X -= speed;
                if (pos.X < 0)
                {
                    willDestroy = true;
                }
            }
            else if(state== State.Hit)
            {
                pos.X -= speed;
                // Shrinking by 15 per tick from 100 gives -5 after seven ticks, where the size.X
                // <= 0 test ends it.
                size.X -= 15;
                size.Y -= 15;
                if (size.X <= 0)
                {
                    state = State.Destroy;
                    willDestroy = true;
                }
                
            }
        }
        public void Draw(PaintEventArgs e)
        {
            // Offsetting by half the size centers the image on pos, which matches the
            // center-distance collision test in Form1.
            e.Graphics.DrawImage(img, pos.X-size.X/2, pos.Y-size.Y/2, size.X, size.Y);
        }


    }
}
