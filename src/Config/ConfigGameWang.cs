namespace Tools.Config
{
    /// <summary>
    /// 왕국 설정
    /// </summary>
    public class ConfigGameWang : ConfigGame
    {
        /// <summary>
        /// 선택한 마을
        /// </summary>
        private int myTownId;
        public int TownId
        {
            get { return myTownId; }
            set { myTownId = value; }
        }
    }
}
