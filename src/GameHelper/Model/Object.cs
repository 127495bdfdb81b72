/*
 * Plain data for a game object: its position, its velocity and the collision shape it owns.
 */
using System.Windows;
using GameHelper.Collisions;

namespace GameHelper.Model
{
    /// <summary>
    /// 当たり判定を持つゲーム中の物体
    /// </summary>
    public class Object
    {
        public Point position;
        public Point velocity;
        public Collision collision;
    }
}
