/*
 * A faster ball with its own shared image; its empty Hit keeps it moving, so bullets spent on it
 * never shrink it.
 */
namespace CatShooting
{
    class IronBall:Ball
    {
        static readonly System.Drawing.Image ironImg = System.Drawing.Image.FromFile("./ironBall.png");
        public IronBall()
        {
            img= ironImg;
            speed = 10;
        }
        public override void Hit()
        {
        }
    }
}
