/*
 * Defines the collision shapes that CollisionHelper tests. The base holds the owning object, an
 * offset from that owner, an on/off flag and a link to a further shape; the rectangle, circle and
 * segment kinds add their sizes.
 */
namespace GameHelper.Collisions
{
    /// <summary>
    /// コリジョンの基本クラス
    /// </summary>
    public class Collision
    {
        public GameHelper.Model.Object Owner;
        /// <summary>
        /// Offset from Owner.position; the hit tests add the two together to get the world
        /// position.
        /// </summary>
        public System.Windows.Point position;
        /// <summary>
        /// The next shape in a chain. IsHit counts a hit on any chained shape, and null ends the
        /// chain.
        /// </summary>
        public Collision next;
        /// <summary>
        /// When false, IsHit returns false for this shape and does not visit its chain.
        /// </summary>
        public bool IsToCheck = true;

        public Collision(GameHelper.Model.Object owner)
        {
            Owner = owner;
        }
    }

    /// <summary>
    /// 矩形のコリジョン
    /// </summary>
    public class CollisionRect : Collision
    {
        /// <summary>
        /// Left and top edges relative to the reference point, so an indexX of -20 with a width of
        /// 40 centres the box.
        /// </summary>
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

    /// <summary>
    /// 線分のコリジョン。持ち主の今の位置から次のフレームの位置まで。
    /// </summary>
    public class CollisionSegment : Collision
    {
        public double width;

        public CollisionSegment(GameHelper.Model.Object owner)
            : base(owner)
        {
        }

        public void GetEdgePoints(out System.Windows.Point next, out System.Windows.Point now)
        {
            now = new System.Windows.Point(Owner.position.X + position.X, Owner.position.Y + position.Y);
            // The far end is one step of the owner's velocity ahead of the near end.
            next = new System.Windows.Point(now.X + Owner.velocity.X, now.Y + Owner.velocity.Y);
        }
    }
}
