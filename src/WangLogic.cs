/*
 * Partial WangLogic class, built on QqLogic, that gives typed views of shared base-class state,
 * declares the events the form subscribes to, and supplies short convenience overloads. Most
 * methods here forward to a fuller overload with some arguments fixed, such as a castle type code,
 * a 0/1 selector, a slot offset, a flag or a map width, so the real work runs in those overloads.
 * The WangUserMemory and ConfigGameWang properties cast the base fields _userMemory and
 * ConfigGame, so they rely on the base holding Wang-specific instances. ConfigSave writes the
 * config back through that same typed view.
 */
using GameLogic.Framework;
using GameLogic.Wang;
using System.Collections.Generic;
using System.Drawing;
using Tools.Config;

namespace GameLogic
{
    /// <summary>
    /// 왕국관련 로직
    /// </summary>
    public partial class WangLogic : QqLogic
    {
        private Queue<string> myRequestErrorUrlList;
        /// <summary>
        /// Backing flag for IsSwitchToWeb, which has only a setter.
        /// </summary>
        private bool isSwitchToWeb;
        private bool isWebLoading;

        public WangUserMemory WangUserMemory
        {
            // Casts on every read: a null _userMemory comes back as null, and an object of another
            // type throws InvalidCastException.
            get { return (WangUserMemory)_userMemory; }
        }

        public ConfigGameWang ConfigGameWang
        {
            // Same cast pattern over ConfigGame, so ConfigSave also fails if ConfigGame is not a
            // ConfigGameWang.
            get { return (ConfigGameWang)ConfigGame; }
        }

        /// <summary>
        /// Outside code can set this flag but cannot read it back through the property.
        /// </summary>
        public bool IsSwitchToWeb
        {
            set { isSwitchToWeb = value; }
        }

        #region 이벤트(각종 리액션에 따라 WangForm에서 이벤트를 등록하여 처리함)
        /// <summary>
        /// Each event stays null until a handler subscribes, so raising one needs a null check
        /// first.
        /// </summary>
        public event ShowUserInfo_3_1 OnShowUserInfo_3_1;
        public event ShowUserInfo_3_3 OnShowUserInfo_3_3;
        public event ShowUserInfo_3_4 OnShowUserInfo_3_4;
        public event ShowUserInfo_3_6 OnShowUserInfo_3_6;
        public event ShowUserInfo_3_10 OnShowUserInfo_3_10;
        public event ShowUserInfo_3_15 OnShowUserInfo_3_15;
        public event ShowUserInfo_3_18 OnShowUserInfo_3_18;
        public event ShowUserInfo_3_21 OnShowUserInfo_3_21;
        public event ShowUserInfo_3_22 OnShowUserInfo_3_22;
        public event ShowUserInfo_4_2 OnShowUserInfo_4_2;
        public event ShowUserInfo_4_6 OnShowUserInfo_4_6;
        public event ShowUserInfo_4_7 OnShowUserInfo_4_7;
        public event ShowUserInfo_4_10 OnShowUserInfo_4_10;
        public event ShowUserInfo_4_11 OnShowUserInfo_4_11;
        public event ShowUserInfo_4_12 OnShowUserInfo_4_12;
        public event ShowUserInfo_4_13 OnShowUserInfo_4_13;
        public event ShowUserInfo_4_15 OnShowUserInfo_4_15;
        public event ShowUserInfo_4_16 OnShowUserInfo_4_16;
        public event ShowUserInfo_4_18 OnShowUserInfo_4_18;
        public event ShowUserInfo_4_46 OnShowUserInfo_4_46;
        public event ShowUserInfo_5_1 OnShowUserInfo_5_1;
        public event ShowUserInfo_Hire OnShowUserInfo_Hire;
        public event ShowUserInfo_5_25 OnShowUserInfo_5_25;
        public event ShowUserInfo_5_33 OnShowUserInfo_5_33;
        public event ShowUserInfo_5_39 OnShowUserInfo_5_39;
        public event ShowUserInfo_6_4 OnShowUserInfo_6_4;
        public event ShowUserInfo_6_4_2 OnShowUserInfo_6_4_2;
        public event ShowUserInfo_6_10 OnShowUserInfo_6_10;
        public event ShowUserInfo_6_14 OnShowUserInfo_6_14;
        public event ShowUserInfo_6_16 OnShowUserInfo_6_16;
        public event ShowUserInfo_6_17 OnShowUserInfo_6_17;
        public event ShowUserInfo_6_19 OnShowUserInfo_6_19;
        public event ShowUserInfo_6_22 OnShowUserInfo_6_22;
        public event ShowUserInfo_6_28 OnShowUserInfo_6_28;
        public event ShowUserInfo_6_31 OnShowUserInfo_6_31;
        public event ShowUserInfo_7_2 OnShowUserInfo_7_2;
        public event ShowUserInfo_7_2_7 OnShowUserInfo_7_2_7;
        public event ShowUserInfo_8_6 OnShowUserInfo_8_6;
        public event ShowUserInfo_8_11 OnShowUserInfo_8_11;
        public event ShowUserInfo_8_18 OnShowUserInfo_8_18;
        public event ShowUserInfo_10_1 OnShowUserInfo_10_1;
        public event ShowUserInfo_12_4 OnShowUserInfo_12_4;
        public event ShowUserInfo_13_1 OnShowUserInfo_13_1;
        public event ShowUserInfo_13_2 OnShowUserInfo_13_2;
        public event ShowUserInfo_13_3 OnShowUserInfo_13_3;
        public event ShowUserInfo_17_2 OnShowUserInfo_17_2;
        public event ShowUserInfo_23_1 OnShowUserInfo_23_1;
        public event ShowUserInfo_HeroList OnShowUserInfo_HeroList;
        public event ShowUserInfo_25_3 OnShowUserInfo_25_3;
        public event ShowUserInfo_27_5 OnShowUserInfo_27_5;
        public event ShowUserInfo_28_2 OnShowUserInfo_28_2;
        public event ShowUserInfo_UpdateSouthNorthPower OnShowUserInfo_UpdateSouthNorthPower;
        public event ShowUserInfo_UpdateHeroSophsticateMoney OnShowUserInfo_UpdateHeroSophsticateMoney;
        public event ShowUserInfo_SortHero OnShowUserInfo_SortHero;
        public event ShowMessageBox OnShowMessageBox;
        public event EnableGroupControlButton OnEnableGroupControlButton;
        public event UpdateBattleMemberList OnUpdateBattleMemberList;
        public event UpdateBattleInformation OnUpdateBattleInformation;
        public event EnableGroupButton OnEnableGroupButton;
        private void CommandType1(WangObject myInfo)
        {
        }
        private void CommandType2(WangObject myInfo)
        {
        }
        private void CommandType3(WangObject myInfo)
        {
            if (myInfo.Command == 1)
                OnShowUserInfo_3_1?.Invoke(myInfo.ObjectList);
            if (myInfo.Command == 4)
                OnShowUserInfo_3_4?.Invoke(myInfo.ObjectList);
        }
        private void CommandType4(WangObject myInfo)
        {
            if (myInfo.Command == 2)
                WangUserMemory.Towns.Clear();
            if (myInfo.Command != 11)
                UpdateTowns(myInfo);
            if (myInfo.Command == 2)
                OnShowUserInfo_4_2?.Invoke(myInfo.ObjectList);
            if (myInfo.Command == 6)
                OnShowUserInfo_4_6?.Invoke(myInfo.ObjectList);
            if (myInfo.Command == 10)
                OnShowUserInfo_4_10?.Invoke(myInfo.ObjectList);
            if (myInfo.Command == 11)
                OnShowUserInfo_4_11?.Invoke(myInfo.ObjectList);
        }
        private void CommandType5(WangObject myInfo)
        {
            WangUserMemory.Heroes.Clear();
            foreach (string line in myInfo.ObjectList)
                WangUserMemory.Heroes.Add(CfHero.Parse(line));
            OnShowUserInfo_HeroList?.Invoke(myInfo.ObjectList);
        }
        private void CommandType6(WangObject myInfo)
        {
            if (myInfo.Command == 4)
            {
                UpdateTowns(myInfo);
                OnShowUserInfo_6_4?.Invoke(myInfo.ObjectList);
            }
        }
        private void CommandType7(WangObject myInfo)
        {
            if (myInfo.Command == 2)
                OnShowUserInfo_7_2?.Invoke(myInfo.ObjectList);
        }
        private void CommandType8(WangObject myInfo)
        {
            if (myInfo.Command == 6)
            {
                UpdateTowns(myInfo);
                OnShowUserInfo_8_6?.Invoke(myInfo.ObjectList);
            }
        }
        private void CommandType9(WangObject myInfo)
        {
        }
        private void CommandType10(WangObject myInfo)
        {
        }
        private void CommandType11(WangObject myInfo)
        {
        }
        private void CommandType12(WangObject myInfo)
        {
            if (myInfo.Command == 4)
            {
                UpdateTowns(myInfo);
                OnShowUserInfo_12_4?.Invoke(myInfo.ObjectList);
            }
        }
        private void CommandType13(WangObject myInfo)
        {
            if (myInfo.Command == 2)
                OnShowUserInfo_13_2?.Invoke(myInfo.ObjectList);
        }
        private void CommandType99(WangObject myInfo)
        {
        }
        private void CommandType100(WangObject myInfo)
        {
        }
        #endregion

        protected override void ConfigSave()
        {
            // Passes the typed view, so the cast in ConfigGameWang runs and must succeed before
            // saving.
            ConfigWangManager.Save(ConfigGameWang);
        }

        internal void ItemToolButtonClick0()
        {
            // The three tool buttons call DoAction_12_4 with the flag set to true and differ only
            // in the CastleType value: Resource, Militory or Money.
            DoAction_12_4(WangDefine.CastleType.Resource, true);
        }

        internal void ItemToolButtonClick1()
        {
            DoAction_12_4(WangDefine.CastleType.Militory, true);
        }

        internal void ItemToolButtonClick2()
        {
            DoAction_12_4(WangDefine.CastleType.Money, true);
        }

        internal void LevelupButtonClick(Town town)
        {
            // The click variants pass the castle type codes 39, 19 and 20. The isSearchOnly
            // variants below pass the same codes. Every chain ends in the four-argument overload,
            // for example LevelupButtonClick1(town) becomes (town, 19), then (town, 19, false),
            // then (town, 19, false, false).
            LevelupButtonClick(town, 39);
        }

        internal void LevelupButtonClick1(Town town)
        {
            LevelupButtonClick(town, 19);
        }

        internal void LevelupButtonClick2(Town town)
        {
            LevelupButtonClick(town, 20);
        }


        internal void LevelupButtonClick(Town town, bool isSearchOnly)
        {
            LevelupButtonClick(town, 39, isSearchOnly);
        }

        void LevelupButtonClick1(Town town, bool isSearchOnly)
        {
            LevelupButtonClick(town, 19, isSearchOnly);
        }

        void LevelupButtonClick2(Town town, bool isSearchOnly)
        {
            LevelupButtonClick(town, 20, isSearchOnly);
        }


        private void LevelupButtonClick(Town town, int castleType)
        {
            // Sets isSearchOnly to false when the caller gives no flag.
            LevelupButtonClick(town, castleType, false);
        }

        private void LevelupButtonClick(Town town, int castleType, bool isSearchOnly)
        {
            // Always adds false as the fourth argument, so none of these shorter overloads reaches
            // the four-argument version with that flag set to true.
            LevelupButtonClick(town, castleType, isSearchOnly, false);
        }


        private bool Action_6_2(int townId, int resourceType,
            CfHero[] cfHero)
        {
            // Fixes the first two arguments at 1 and 0 and returns whatever DoAction_6_2 reports.
            return DoAction_6_2(1, 0, townId,
                resourceType, cfHero);
        }


        internal void UpdateUserResource(int userid)
        {
            // UpdateUserResource passes selector 1 and UpdateTownResource passes 0 to the same
            // routine, so the selector alone decides how the id is read.
            UpdateResourceFromMemory(1, userid);
        }

        internal void UpdateTownResource(int townid)
        {
            UpdateResourceFromMemory(0, townid);
        }

        /// <summary>
        /// 국가 자원정보 업데이트
        /// </summary>
        /// <param name="username"></param>
        private void UpdateUserResource(string username)
        {
            // The name-based variant keeps the 1/0 selector of the id overloads but goes through
            // UpdateResourceByName instead.
            UpdateResourceByName(1, username);
        }

        /// <summary>
        /// 국가 자원정보 업데이트
        /// </summary>
        /// <param name="townName"></param>
        internal void UpdateTownResource(string townName)
        {
            // Selector 0 marks a town lookup; the name is passed through unchanged.
            UpdateResourceByName(0, townName);
        }





        internal void HeroList1(int townId)
        {
            // Each variant passes the digit in its own name as the second argument. The variants
            // cover 1, 2, 3 and 5.
            HeroList(townId, 1);
        }

        internal void HeroList2(int townId)
        {
            HeroList(townId, 2);
        }

        internal void HeroList3(int townId)
        {
            HeroList(townId, 3);
        }

        internal void HeroList5(int townId)
        {
            HeroList(townId, 5);
        }


        void DoAction_100_2(int index, string description)
        {
            // Uses 0 as the third argument when none is given.
            DoAction_100_2(index, description, 0);
        }


        internal bool CheckSlot(int index)
        {
            return CheckSlot(index, 1);
        }

        internal bool CheckExtraSlot(int index)
        {
            // Extra slots are offset by 6 into the same check, so extra index 0 checks slot 6 and
            // index 2 checks slot 8. Both checks pass 1 as the trailing argument.
            return CheckSlot(6 + index, 1);
        }

        private bool DoActionById(int id, int value)
        {
            // Uses 1 as the third argument when none is given.
            return DoActionById(id, value, 1);
        }

        private void UpdateInfo(int id)
        {
            // UpdateInfo passes true and UpdateInfoQuiet passes false, so the two differ only in
            // that flag.
            UpdateInfo(id, true);
        }

        private void UpdateInfoQuiet(int id)
        {
            UpdateInfo(id, false);
        }

        internal bool CheckArea(int x, int y)
        {
            // A single point is passed twice, so (5, 7) becomes CheckArea(5, 7, 5, 7).
            return CheckArea(x, y, x, y);
        }

        internal bool CheckArea(int x, int y, ref bool result)
        {
            // The ref result goes straight through, so whatever the callee writes reaches the
            // caller.
            return CheckArea(x, y, x, y, ref result);
        }

        private void ShowStatus()
        {
            // Shows the status with string.Empty as its text.
            ShowStatus(string.Empty);
        }

        internal void Refresh()
        {
            RefreshAll();
        }


        private void CommandType88(WangObject myInfo)
        {
        }
        private void CommandType1000(WangObject myInfo)
        {
        }


        internal bool HeroResourceCollect(CfHero[] cfHero, int castleType)
        {
            // Both hero collect methods forward castleType with a trailing 0, each into its own
            // overload.
            return HeroResourceCollect(cfHero, castleType, 0);
        }

        private bool HeroResourceCollectAction(CfHero[] cfHero, int castleType)
        {
            return HeroResourceCollectAction(cfHero, castleType, 0);
        }

        void Action_26_2(int index)
        {
            // Uses false as the flag when none is given.
            Action_26_2(index, false);
        }

        internal void DoWaitingStatus(Graphics g)
        {
            // Draws the waiting status using WangDefine.MAP_WIDTH as the width argument.
            DoWaitingStatus(g, WangDefine.MAP_WIDTH);
        }

        internal void DoWaitingStatusField(Graphics g)
        {
            DoWaitingStatusField(g, WangDefine.MAP_WIDTH_FIELD);
        }

        public Town GetTownFromMap(int x, int y)
        {
            // The width goes along with x and y, so the same coordinates resolve against MAP_WIDTH
            // here and against MAP_WIDTH_FIELD in GetTownFromFieldMap.
            return GetTown(x, y, WangDefine.MAP_WIDTH);
        }

        public Town GetTownFromFieldMap(int x, int y)
        {
            return GetTown(x, y, WangDefine.MAP_WIDTH_FIELD);
        }
    }
}
