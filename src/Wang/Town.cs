/*
 * Holds one town as the server reports it, parsed from and written back to a comma-separated line
 * of eight fields. Cell and IsField place it on either the kingdom map or the field map, where the
 * form and GetTown find it.
 */
namespace GameLogic.Wang
{
    /// <summary>
    /// 마을 정보 (한 줄: 아이디,칸,필드,이름,자원,병력,돈,레벨)
    /// </summary>
    public class Town
    {
        private int myId;
        public int Id { get { return myId; } set { myId = value; } }
        private int myCell;
        /// <summary>
        /// Cell is a row-major index into its own map. With the map width of 10, cell 11 is column
        /// 1, row 1.
        /// </summary>
        public int Cell { get { return myCell; } set { myCell = value; } }
        private bool myIsField;
        public bool IsField { get { return myIsField; } set { myIsField = value; } }
        private string myName;
        public string Name { get { return myName; } set { myName = value; } }
        private int myResource;
        public int Resource { get { return myResource; } set { myResource = value; } }
        private int myMilitory;
        public int Militory { get { return myMilitory; } set { myMilitory = value; } }
        private int myMoney;
        public int Money { get { return myMoney; } set { myMoney = value; } }
        private int myLevel;
        public int Level { get { return myLevel; } set { myLevel = value; } }

        public static Town Parse(string line)
        {
            // Every comma splits a field, so a name must not contain one. bool.Parse accepts the
            // True and False that ToString writes, e.g. 1,11,False,Hanseong,500,300,1000,1
            // round-trips.
            string[] values = line.Split(',');
            return new Town { myId = int.Parse(values[0]), myCell = int.Parse(values[1]), myIsField = bool.Parse(values[2]), myName = values[3],
                myResource = int.Parse(values[4]), myMilitory = int.Parse(values[5]), myMoney = int.Parse(values[6]), myLevel = int.Parse(values[7]) };
        }

        public override string ToString()
        {
            return string.Join(",", myId, myCell, myIsField, myName, myResource, myMilitory, myMoney, myLevel);
        }
    }
}
