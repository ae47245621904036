using System.Windows.Forms;

namespace CatShooting
{
    class Bullet
    {
        public System.Numerics.Vector2 pos;
        public int radius;
        public bool willDestroy = false;
        public Bullet()
        {
            pos = new System.Numerics.Vector2(0, 0);
            radius = 10;
        }

        public void Update()
        {
            // Moves 10 pixels right per update, about 625 pixels a second at the 16 ms main timer.
            pos.X += 10;
            // 1080 matches the form width set in Form1, so bullets are dropped just past the right
            // edge.
            if(pos.X> 1080)
            {
                willDestroy = true;
            }
        }
        public void Draw(PaintEventArgs e)
        {
            // The shared stock brush, so no brush is made or left undisposed per paint.
            e.Graphics.FillEllipse(System.Drawing.Brushes.Orange, pos.X-radius, pos.Y-radius, radius*2, radius*2);
        }
    }
}
