using System.Net;
using System.Text;
using Tools.Config;

namespace GameLogic.Framework
{
    /// <summary>
    /// 게임 로직의 기본 클래스
    /// </summary>
    public abstract class QqLogic
    {
        protected object _userMemory;
        private ConfigGame myConfigGame;
        public ConfigGame ConfigGame
        {
            get { return myConfigGame; }
            set { myConfigGame = value; }
        }

        protected abstract void ConfigSave();

        /// <summary>
        /// 화면을 닫을 때 설정 저장
        /// </summary>
        public void Close()
        {
            ConfigSave();
        }

        /// <summary>
        /// 게임 서버 요청
        /// </summary>
        protected string Request(string url)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return client.DownloadString(url);
            }
        }
    }
}
