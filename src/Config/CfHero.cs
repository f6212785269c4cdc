/*
 * Holds one hero record read from a comma-separated line: id, name, kind, slot, town. ToString
 * writes the fields back in the same order, so parsing that output gives equal fields.
 */
namespace Tools.Config
{
    /// <summary>
    /// 영웅 정보 (한 줄: 아이디,이름,종류,슬롯,마을)
    /// </summary>
    public class CfHero
    {
        private int myId;
        public int Id { get { return myId; } set { myId = value; } }
        private string myName;
        public string Name { get { return myName; } set { myName = value; } }
        private int myKind;
        public int Kind { get { return myKind; } set { myKind = value; } }
        private int mySlot;
        public int Slot { get { return mySlot; } set { mySlot = value; } }
        private int myTown;
        public int Town { get { return myTown; } set { myTown = value; } }

        public static CfHero Parse(string line)
        {
            // Every comma splits a field, so a name must not contain one. A line with fewer than
            // five fields throws.
            string[] values = line.Split(',');
            return new CfHero { myId = int.Parse(values[0]), myName = values[1], myKind = int.Parse(values[2]), mySlot = int.Parse(values[3]), myTown = int.Parse(values[4]) };
        }

        public override string ToString()
        {
            return string.Join(",", myId, myName, myKind, mySlot, myTown);
        }
    }
}
