/*
 * Holder for one command result: the command type, the command, its return value and a data array,
 * each readable only through an internal getter.
 */
namespace GameLogic
{
    /// <summary>
    /// Wang 전용 오브젝트
    /// </summary>
    internal class WangObject
    {
        /// <summary>
        /// 커맨드 타입
        /// </summary>
        private int commandType;
        internal int CommandType { get { return commandType; } }
        /// <summary>
        /// 커맨드
        /// </summary>
        private int command;
        internal int Command { get { return command; } }
        /// <summary>
        /// 커맨드 리턴 값
        /// </summary>
        private int returnVal;
        internal int ReturnVal { get { return returnVal; } }
        /// <summary>
        /// 데이터
        /// </summary>
        private object[] myList;
        /// <summary>
        /// Returns the stored array itself, not a copy, so a caller that changes an element changes
        /// it for every reader.
        /// </summary>
        internal object[] ObjectList { get { return myList; } }

        internal WangObject(int commandType, int command, int returnVal, object[] list)
        {
            this.commandType = commandType;
            this.command = command;
            this.returnVal = returnVal;
            myList = list;
        }
    }
}
