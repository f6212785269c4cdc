/*
 * Map widths in cells, cell size in pixels, and castle kinds sent as 0, 1, 2.
 */
namespace GameLogic
{
    /// <summary>
    /// 왕국 상수
    /// </summary>
    public static class WangDefine
    {
        public enum CastleType { Resource, Militory, Money }

        public const int MAP_WIDTH = 10;
        public const int MAP_WIDTH_FIELD = 8;
        public const int CELL_SIZE = 24;
    }
}
