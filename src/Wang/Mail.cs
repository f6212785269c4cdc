/*
 * Plain data holder for one mail message: its index, type, read flag, arrival time, sender world
 * id, sender nickname, title and content. Each value is a read-write property over a private
 * field, with no checks or conversion.
 */
using System;

namespace GameLogic.Wang
{
    /// <summary>
    /// 메일관련 데이터
    /// </summary>
    public class Mail
    {
        /// <summary>
        /// 메일 인덱스 값
        /// </summary>
        private int myIndex;
        /// <summary>
        /// Every setter in this class stores the value unchanged, so any int, including a negative
        /// one, and null strings are accepted.
        /// </summary>
        public int Id
        {
            get { return myIndex; }
            set { myIndex = value; }
        }

        /// <summary>
        /// 메일 종류값
        /// </summary>
        private int myMailType;
        public int Type
        {
            get { return myMailType; }
            set { myMailType = value; }
        }

        /// <summary>
        /// 확인 여부
        /// </summary>
        private bool myStatus;
        public bool IsRead
        {
            // IsRead is backed by myStatus and reads false until it is set, because bool fields
            // default to false.
            get { return myStatus; }
            set { myStatus = value; }
        }

        /// <summary>
        /// 도착 시간
        /// </summary>
        private DateTime sendTime;
        public DateTime SendTime
        {
            // Reads DateTime.MinValue until it is assigned, and the Kind is whatever the caller
            // supplied.
            get { return sendTime; }
            set { sendTime = value; }
        }

        /// <summary>
        /// 보낸 사람(월드아이디)
        /// </summary>
        private int senderWorldId;
        public int SenderId
        {
            get { return senderWorldId; }
            set { senderWorldId = value; }
        }

        /// <summary>
        /// 보낸 사람의 닉네임
        /// </summary>
        private string senderName;
        public string SenderName
        {
            get { return senderName; }
            set { senderName = value; }
        }

        /// <summary>
        /// Title text
        /// </summary>
        private string myTitle;
        public string Title
        {
            get { return myTitle; }
            set { myTitle = value; }
        }

        /// <summary>
        /// Content text
        /// </summary>
        private string myContent;
        public string Content
        {
            get { return myContent; }
            set { myContent = value; }
        }
    }
}
