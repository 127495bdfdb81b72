/*
 * Checks CollisionHelper.IsHit on boxes, circles, a segment swept by a moving owner, missing or
 * switched-off shapes and shapes chained through next. The helpers build an owner at a point and
 * attach a shape to it; every box has the same size, so the tests only vary positions.
 */
using System.Windows;
using GameHelper.Collisions;
using Xunit;

namespace Gossun.Tests
{
    public class CollisionTests
    {
        static GameHelper.Model.Object At(double x, double y)
        {
            GameHelper.Model.Object owner = new GameHelper.Model.Object();
            owner.position = new Point(x, y);
            return owner;
        }

        static CollisionRect Rect(GameHelper.Model.Object owner)
        {
            CollisionRect rect = new CollisionRect(owner);
            rect.indexX = -20;
            rect.indexY = -20;
            rect.width = 40;
            rect.height = 40;
            return rect;
        }

        static CollisionCircle Circle(GameHelper.Model.Object owner, double radius)
        {
            CollisionCircle circle = new CollisionCircle(owner);
            circle.radius = radius;
            return circle;
        }

        [Fact]
        public void RectsHitOnlyWhenTheyOverlap()
        {
            CollisionRect a = Rect(At(100, 100));
            // Centres 30 apart across and 10 down still overlap, while centres 40 apart, the full
            // box width, are expected not to hit.
            Assert.True(CollisionHelper.IsHit(a, Rect(At(130, 90))));
            Assert.False(CollisionHelper.IsHit(a, Rect(At(140, 100))));
        }

        [Fact]
        public void CirclesHitWithinTheirRadii()
        {
            CollisionCircle a = Circle(At(0, 0), 10);
            // The distance is 15 (a 9-12-15 triangle), equal to the radii sum 10 + 5, which counts
            // as a hit; at (-12, -10) it is about 15.6.
            Assert.True(CollisionHelper.IsHit(a, Circle(At(-12, -9), 5)));
            Assert.False(CollisionHelper.IsHit(a, Circle(At(-12, -10), 5)));
        }

        [Fact]
        public void CircleMeetsTheSegmentSweptByItsOwner()
        {
            GameHelper.Model.Object mover = At(0, 0);
            mover.velocity = new Point(100, 0);
            CollisionSegment segment = new CollisionSegment(mover);
            segment.width = 2;

            CollisionCircle near = Circle(At(50, 5), 3);
            // The owner moves from (0,0) to (100,0); this circle's centre is 5 off that line,
            // exactly radius 3 plus width 2, and either argument order must hit.
            Assert.True(CollisionHelper.IsHit(near, segment));
            Assert.True(CollisionHelper.IsHit(segment, near));
            // 6 off exceeds 3 + 2, and (110,0) lies 10 past the end, so neither hits.
            Assert.False(CollisionHelper.IsHit(Circle(At(50, 6), 3), segment));
            Assert.False(CollisionHelper.IsHit(Circle(At(110, 0), 3), segment));
        }

        [Fact]
        public void ShapeSwitchedOffOrMissingNeverHits()
        {
            CollisionRect a = Rect(At(0, 0));
            CollisionRect b = Rect(At(0, 0));
            Assert.False(CollisionHelper.IsHit(a, null));
            Assert.False(CollisionHelper.IsHit(null, b));
            // IsToCheck switches a shape off even when it sits exactly on the other.
            b.IsToCheck = false;
            Assert.False(CollisionHelper.IsHit(a, b));
        }

        [Fact]
        public void ChainedShapeCounts()
        {
            GameHelper.Model.Object owner = At(0, 0);
            CollisionRect first = Rect(owner);
            first.next = Rect(owner);
            // Only the chained second box sits at (200,0), and both argument orders must find it.
            first.next.position = new Point(200, 0);
            CollisionRect other = Rect(At(200, 0));
            Assert.True(CollisionHelper.IsHit(first, other));
            Assert.True(CollisionHelper.IsHit(other, first));
        }
    }
}
