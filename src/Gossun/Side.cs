/*
 * Enumerations for a side, the kinds named by the type attribute in stage data, and movement
 * patterns.
 */
namespace Gossun
{
    public enum Side
    {
        left,//左側
        right,//右側

    }
    public enum YukkuriType
    {
        reimu,
        suireimu,
        marisa,
        dosmarisa,
        matsuba
    }
    public enum Move
    {
        straight,
        zigzag
    }
}
