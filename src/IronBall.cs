namespace CatShooting
{
    /// <summary>
    /// Iron balls move faster than any normal ball and ignore hits, so they only leave past the
    /// left edge.
    /// </summary>
    class IronBall:Ball
    {
        public IronBall()
        {
            img= System.Drawing.Image.FromFile("./ironBall.png");
            speed = 10;
        }
        /// <summary>
        /// Left empty so the ball never enters the Hit state and never shrinks.
        /// </summary>
        public override void Hit()
        {
        }
    }
}
