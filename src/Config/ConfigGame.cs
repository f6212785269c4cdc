namespace Tools.Config
{
    /// <summary>
    /// 게임 설정
    /// </summary>
    public class ConfigGame
    {
        /// <summary>
        /// 게임 서버 주소
        /// </summary>
        private string myUrl = "http://127.0.0.1:8080/";
        public string Url
        {
            get { return myUrl; }
            set { myUrl = value; }
        }

        /// <summary>
        /// 사용자 이름
        /// </summary>
        private string myUser = "wang";
        public string User
        {
            get { return myUser; }
            set { myUser = value; }
        }
    }
}
