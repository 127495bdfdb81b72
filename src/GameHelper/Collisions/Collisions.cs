namespace GameHelper.Collisions
{
    /// <summary>
    /// 矩形のコリジョン
    /// </summary>
    public class CollisionRect : Collision
    {
        public double indexX;
        public double indexY;
        public double width;
        public double height;

        public CollisionRect(GameHelper.Model.Object owner)
            : base(owner)
        {
        }
    }

    /// <summary>
    /// 円のコリジョン
    /// </summary>
    public class CollisionCircle : Collision
    {
        public double radius;

        public CollisionCircle(GameHelper.Model.Object owner)
            : base(owner)
        {
        }
    }
}
