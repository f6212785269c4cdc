/*
 * Extends WaitStatus with four integers: the command type, the command and the return value of
 * each. Each is exposed only through a public getter, so none of them can be set from outside this
 * class.
 */
using GameLogic.Framework;

namespace GameLogic.Wang
{
    /// <summary>
    /// 왕국전용 WaitStatus
    /// </summary>
    public class WangWaitStatus : WaitStatus
    {
        /// <summary>
        /// 커맨드 타입
        /// </summary>
        private int myType;
        public int CommandType { get { return myType; } }
        /// <summary>
        /// 커맨드
        /// </summary>
        private int myCommand;
        public int Command { get { return myCommand; } }
        /// <summary>
        /// 커맨드 리턴 타입
        /// </summary>
        private int myCommandTypeReturn;
        public int CommandTypeReturn { get { return myCommandTypeReturn; } }
        /// <summary>
        /// 커맨드 리턴
        /// </summary>
        private int myCommandReturn;
        public int CommandReturn { get { return myCommandReturn; } }

        public WangWaitStatus(int type, int command, int typeReturn, int commandReturn)
        {
            myType = type;
            myCommand = command;
            myCommandTypeReturn = typeReturn;
            myCommandReturn = commandReturn;
        }
    }
}
