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
        /// <summary>
        /// 지도 한 칸의 픽셀 크기
        /// </summary>
        public const int CELL_SIZE = 24;
    }
}
