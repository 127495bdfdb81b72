/*
 * Tests whether two collision shapes overlap in world space. Each shape's position is an offset
 * added to its owner's position. IsHit is the entry point: it skips missing or switched-off shapes
 * and picks a pair test by concrete type (circle with circle, rect with rect, or circle with
 * segment in either order). It then walks the next chains of both shapes, so an object built from
 * several linked shapes hits if any pair overlaps. Type pairs without a test, such as a rect with
 * a circle, count as no hit, but their chains are still walked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using GameHelper.Model;

namespace GameHelper.Collisions
{
    /// <summary>
    /// 当たり判定のヘルパクラス。
    /// </summary>
    public class CollisionHelper
    {
        /// <summary>
        /// 渡されたコリジョンが重なっているか。
        /// </summary>
        public static bool IsHit(Collision a, Collision b)
        {
            //2つのコリジョンが当たったかどうか。
            bool hit = false;

            //読み込まれていない。
            if (a == null || b == null)
            {
                // This is also the stopping case when the recursion below reaches the end of a
                // next chain.
                return false;
            }

            //OFF状態。
            if (a.IsToCheck == false || b.IsToCheck == false)
            {
                // A switched-off shape returns here before its next chain is visited, so shapes
                // linked after it are not tested in this call either.
                return false;
            }

            //a, bどちらもコリジョンサークル
            if (a is CollisionCircle && b is CollisionCircle)
            {
                //円＋円
                hit = IsHitCircles((CollisionCircle)a, (CollisionCircle)b);
            }

            //a, bどちらもコリジョンレクト
            else if (a is CollisionRect && b is CollisionRect)
            {
                //短形＋短形
                hit = IsHitRect((CollisionRect)a, (CollisionRect)b);
            }

            else if (a is CollisionCircle && b is CollisionSegment)
            {
                //円+ 線分
                hit = IsHitSegmentCircle(a as CollisionCircle, b as CollisionSegment);
            }

            else if (b is CollisionCircle && a is CollisionSegment)
            {
                //円 + 線分
                hit = IsHitSegmentCircle(b as CollisionCircle, a as CollisionSegment);
            }
            // Tries a against every shape chained after b. That call in turn also walks a.next, so
            // by the end every pair from the two chains has been tried, some pairs more than once.
            if (b.next != null && hit == false)
            {
                //次のコリジョンもチェック
                hit = IsHit(a, b.next);
            }

            // Only reached while there is no hit yet. It moves down a's chain while keeping b at
            // the head of its chain.
            if (hit == false && a.next != null)
            {
                //次のコリジョンもチェック
                hit = IsHit(a.next, b);
            }

            return hit;
        }



        /// <summary>
        /// 2つの円の当たり判定を検査する
        /// </summary>
        public static bool IsHitCircles(CollisionCircle a, CollisionCircle b)
        {
            // Two circles touch when their centre distance is at most the sum of the radii, and
            // rad is that sum.
            double rad = a.radius + b.radius;

            //x軸方向に距離を調べてあたりそうにないはじく
            double dx = (a.position.X + a.Owner.position.X) - (b.position.X + b.Owner.position.X);
            double dy = (a.position.Y + a.Owner.position.Y) - (b.position.Y + b.Owner.position.Y);

            // Cheap early return when a's centre lies more than rad to the right of or below b's
            // centre; all other cases fall through to the exact test.
            if (dx > rad || dy > rad)
            {
                return false;
            }

            //距離が半径の和より小さかったらあたりだぴょん
            if (dx * dx + dy * dy <= rad * rad)
            {
                // Compares squared values, so no square root is needed. Radii 3 and 4 give rad 7,
                // and centre gaps of 3 and 6 give 9 + 36 = 45 ≤ 49, a hit. Circles that exactly
                // touch also count.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 2つの矩形の当たり判定を検査する
        /// </summary>
        public static bool IsHitRect(CollisionRect a, CollisionRect b)
        {

            //2つの矩形の中心座標を求める
            double ax = a.Owner.position.X + a.position.X;
            // Each rectangle's reference point is its owner's position plus its own offset; indexX
            // and indexY then place the left and top edges relative to that point.
            double bx = b.Owner.position.X + b.position.X;
            double ay = a.Owner.position.Y + a.position.Y;
            double by = b.Owner.position.Y + b.position.Y;

            //当たり判定に使用するそれぞれの四辺を求める
            double aLeft = ax + a.indexX;
            // For example, the spike box has indexX -20 and width 40, so on a point at x 100 it
            // spans 80 to 120.
            double aRight = ax + a.indexX + a.width;
            double bLeft = bx + b.indexX;
            double bRight = bx + b.indexX + b.width;
            double aTop = ay + a.indexY;
            double aBottom = ay + a.indexY + a.height;
            double bTop = by + b.indexY;
            double bBottom = by + b.indexY + b.height;

            //短形同士が重なっているなら当たり判定を返す
            if (aLeft < bRight && aRight > bLeft && aTop < bBottom && aBottom > bTop)
            {
                // The comparisons are strict, so boxes that only share an edge, such as one ending
                // at 120 and another starting at 120, do not hit.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 円と線分の当たり判定を検査する
        /// </summary>
        public static bool IsHitSegmentCircle(CollisionCircle cir, CollisionSegment seg)
        {
            //円の座標
            double px = cir.Owner.position.X + cir.position.X;
            double py = cir.Owner.position.Y + cir.position.Y;
            double dis;

            //次の座標
            Point nextPoint, nowPoint;
            // The segment runs from the owner's current point (nowPoint) to where one step of its
            // velocity takes it (nextPoint); the out parameters come back with next first.
            seg.GetEdgePoints(out nextPoint, out nowPoint);

            //x,yの座標の差分を取る
            double difX = nowPoint.X - nextPoint.X;
            // dif points from nextPoint back to nowPoint, which makes it the negated velocity.
            double difY = nowPoint.Y - nextPoint.Y;

            //力学を使った計算
            double PX = nextPoint.X - px;
            double PY = nextPoint.Y - py;
            // len is the squared segment length; it is zero when the owner's velocity is zero.
            double len = difX * difX + difY * difY;

            if (len == 0.0)
            {
                // A zero-length segment is a single point, so the distance is simply centre to
                // nextPoint; this branch also avoids dividing by len below.
                dis = Math.Sqrt(PX * PX + PY * PY);
            }
            else
            {
                double dot = difX * PX + difY * PY;
                // t is where the circle centre projects onto the line, as a fraction from
                // nextPoint (t = 0) to nowPoint (t = 1).
                double t = -(dot / len);

                // Clamping t to 0..1 keeps the closest point on the segment itself, so a circle
                // beyond either end is measured to that end.
                if (t < 0.0)
                {
                    t = 0.0;
                }
                else if (t > 1.0)
                {
                    t = 1.0;
                }

                // Worked example: a circle at (0, 0), now at (10, -10) and velocity (0, 20), so
                // next is (10, 10). That gives dif (0, -20), P (10, 10), len 400, dot -200 and t
                // 0.5, so the closest point is (10, 0) at distance 10.
                double nx = t * difX + nextPoint.X;
                double ny = t * difY + nextPoint.Y;
                double rx = nx - px;
                double ry = ny - py;

                dis = Math.Sqrt(rx * rx + ry * ry);
            }

            // The segment width thickens it into a capsule, so the example above hits when radius
            // plus width is at least 10.
            if (dis <= cir.radius + seg.width)
            {
                return true;
            }

            return false;

        }

    }
}
