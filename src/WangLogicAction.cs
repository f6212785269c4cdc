/*
 * Sends requests to the game server as query strings and turns each text reply into a WangObject.
 * That object is handed by reflection to a CommandType method named after the reply's type.
 * Actions that expect a reply first call Wait, which records the awaited reply type and command
 * and disables the control buttons until it arrives. Requests that fail at the network level are
 * queued and sent again by the next RefreshAll. Towns received are merged into WangUserMemory by
 * Id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using GameLogic.Wang;
using Tools.Config;

namespace GameLogic
{
    /// <summary>
    /// 왕국관련 로직 (요청과 응답)
    /// </summary>
    public partial class WangLogic
    {
        private WangWaitStatus myWaitStatus;
        private Control myStatusControl;
        public Control StatusControl
        {
            get { return myStatusControl; }
            set { myStatusControl = value; }
        }

        public WangLogic(ConfigGameWang config)
        {
            _userMemory = new WangUserMemory();
            ConfigGame = config;
            myRequestErrorUrlList = new Queue<string>();
        }

        #region 요청과 응답
        private void Wait(int type, int command, int typeReturn, int commandReturn)
        {
            // Only one wait is held at a time; a later Wait replaces the earlier expectation.
            myWaitStatus = new WangWaitStatus(type, command, typeReturn, commandReturn);
            OnEnableGroupControlButton?.Invoke(false);
        }

        private bool Send(string query)
        {
            return Open(ConfigGame.Url + "?" + query);
        }

        /// <summary>
        /// 응답 첫 줄은 "타입,커맨드,리턴값", 다음 줄부터 데이터 하나씩
        /// </summary>
        private bool Open(string url)
        {
            string reply;
            try
            {
                reply = Request(url);
            }
            catch (WebException e)
            {
                // The URL is kept for RefreshAll and any wait stays set, so the buttons stay
                // disabled until the retried request is answered.
                myRequestErrorUrlList.Enqueue(url);
                OnShowMessageBox?.Invoke(e.Message);
                return false;
            }
            // Empty lines are dropped, so a trailing newline adds no item. A header that is not
            // three integers throws from int.Parse.
            string[] lines = reply.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            string[] head = lines[0].Split(',');
            object[] items = new object[lines.Length - 1];
            Array.Copy(lines, 1, items, 0, items.Length);
            WangObject myInfo = new WangObject(int.Parse(head[0]), int.Parse(head[1]), int.Parse(head[2]), items);
            // The wait is matched before the return value is checked, so an error reply of the
            // awaited type and command also ends the wait.
            if (myWaitStatus != null && myWaitStatus.CommandTypeReturn == myInfo.CommandType && myWaitStatus.CommandReturn == myInfo.Command)
            {
                myWaitStatus = null;
                OnEnableGroupControlButton?.Invoke(true);
            }
            // A negative return value makes the first data line the error text, and no handler
            // runs.
            if (myInfo.ReturnVal < 0)
            {
                OnShowMessageBox?.Invoke((string)items[0]);
                return false;
            }
            // 타입별 처리기 CommandTypeN에 넘김
            GetType().GetMethod("CommandType" + myInfo.CommandType, BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(this, new object[] { myInfo });
            return true;
        }

        private void UpdateTowns(WangObject myInfo)
        {
            foreach (string line in myInfo.ObjectList)
            {
                Town town = Town.Parse(line);
                // A known Id replaces the stored town object; an unknown one is appended.
                int index = WangUserMemory.Towns.FindIndex(t => t.Id == town.Id);
                if (index < 0)
                    WangUserMemory.Towns.Add(town);
                else
                    WangUserMemory.Towns[index] = town;
            }
        }
        #endregion

        #region 동작
        private void RefreshAll()
        {
            OnEnableGroupButton?.Invoke(false);
            // The count is read once, so URLs that fail again and are re-queued inside this loop
            // wait for the next refresh instead of looping.
            for (int i = myRequestErrorUrlList.Count; i > 0; i--)
                Open(myRequestErrorUrlList.Dequeue());
            Send("type=3&command=1&name=" + ConfigGame.User);
            Send("type=4&command=2");
            OnEnableGroupButton?.Invoke(true);
        }

        private void DoAction_12_4(WangDefine.CastleType castleType, bool isWait)
        {
            if (isWait)
                Wait(12, 4, 12, 4);
            Send("type=12&command=4&castle=" + (int)castleType);
        }

        private void LevelupButtonClick(Town town, int castleType, bool isSearchOnly, bool isWait)
        {
            // Command 11 only asks for the level-up cost, while 10 performs it.
            int command = isSearchOnly ? 11 : 10;
            if (isWait)
                Wait(4, command, 4, command);
            Send(string.Format("type=4&command={0}&town={1}&castle={2}", command, town.Id, castleType));
        }

        private bool DoAction_6_2(int count, int isWait, int townId, int resourceType, CfHero[] cfHero)
        {
            // The reply to this request is awaited as type 6, command 4.
            if (isWait != 0)
                Wait(6, 2, 6, 4);
            // Hero Ids are joined with commas, e.g. heroes 3 and 4 give heroes=3,4.
            string heroes = string.Join(",", Array.ConvertAll(cfHero, hero => hero.Id));
            return Send(string.Format("type=6&command=2&count={0}&town={1}&resource={2}&heroes={3}", count, townId, resourceType, heroes));
        }

        private bool HeroResourceCollect(CfHero[] cfHero, int castleType, int townIndex)
        {
            // townIndex is a position in the Towns list, not a town Id.
            Town town = WangUserMemory.Towns[townIndex];
            foreach (CfHero hero in cfHero)
            {
                // The first hero from another town stops the action before anything is sent.
                if (hero.Town != town.Id)
                {
                    OnShowMessageBox?.Invoke(hero.Name + " not in " + town.Name);
                    return false;
                }
            }
            return HeroResourceCollectAction(cfHero, castleType, townIndex);
        }

        private bool HeroResourceCollectAction(CfHero[] cfHero, int castleType, int townIndex)
        {
            return Action_6_2(WangUserMemory.Towns[townIndex].Id, castleType, cfHero);
        }

        private void HeroList(int townId, int kind)
        {
            // The hero kind travels as the command number.
            Send(string.Format("type=5&command={0}&town={1}", kind, townId));
        }

        private void DoAction_100_2(int index, string description, int isWait)
        {
            if (isWait != 0)
                Wait(100, 2, 13, 2);
            Send(string.Format("type=100&command=2&index={0}&description={1}", index, Uri.EscapeDataString(description)));
        }

        private bool DoActionById(int id, int value, int count)
        {
            return Send(string.Format("type=8&command=6&town={0}&value={1}&count={2}", id, value, count));
        }

        private void UpdateInfo(int id, bool isShowMessage)
        {
            // Send is true only when the request went through and the reply carried no error.
            if (Send("type=4&command=6&town=" + id) && isShowMessage)
                ShowStatus("Updated town " + id);
        }

        private void Action_26_2(int index, bool isWait)
        {
            // Waits for a reply of type 7, command 2.
            if (isWait)
                Wait(26, 2, 7, 2);
            Send("type=26&command=2&index=" + index);
        }

        /// <summary>
        /// selector 1: 모든 마을의 합, 0: 그 아이디의 마을
        /// </summary>
        private void UpdateResourceFromMemory(int selector, int id)
        {
            // Any selector other than 1 filters by Id; an unknown Id shows all zeros, since sums
            // over no towns are 0.
            List<Town> towns = WangUserMemory.Towns.FindAll(town => selector == 1 || town.Id == id);
            ShowStatus(string.Format("Resource {0} Militory {1} Money {2}", towns.Sum(t => t.Resource), towns.Sum(t => t.Militory), towns.Sum(t => t.Money)));
        }

        private void UpdateResourceByName(int selector, string name)
        {
            Send(string.Format("type=3&command=4&kind={0}&name={1}", selector, Uri.EscapeDataString(name)));
        }

        /// <summary>
        /// index부터 count개의 슬롯에 영웅이 없으면 true
        /// </summary>
        private bool CheckSlot(int index, int count)
        {
            // Index 5 with count 2 checks slots 5 and 6; count 0 always gives true.
            return !WangUserMemory.Heroes.Exists(hero => hero.Slot >= index && hero.Slot < index + count);
        }

        private bool CheckArea(int x1, int y1, int x2, int y2)
        {
            bool isOnMap = false;
            return CheckArea(x1, y1, x2, y2, ref isOnMap);
        }

        /// <summary>
        /// 사각형이 지도 안이면 result가 true, 마을도 없으면 true
        /// </summary>
        private bool CheckArea(int x1, int y1, int x2, int y2, ref bool result)
        {
            // Corners are inclusive, and both axes are bounded by MAP_WIDTH. A town inside returns
            // false even though result is already set.
            result = x1 >= 0 && y1 >= 0 && x2 < WangDefine.MAP_WIDTH && y2 < WangDefine.MAP_WIDTH;
            for (int x = x1; x <= x2; x++)
            {
                for (int y = y1; y <= y2; y++)
                {
                    if (GetTownFromMap(x, y) != null)
                        return false;
                }
            }
            return result;
        }

        private void ShowStatus(string text)
        {
            // StatusControl must be set first, as the form and the tests do.
            myStatusControl.Text = text;
        }

        private void DoWaitingStatus(Graphics g, int width)
        {
            // The text is drawn halfway down the panel: 120 pixels for width 10, 96 for width 8.
            if (myWaitStatus != null)
                g.DrawString(string.Format("Waiting {0}_{1}", myWaitStatus.CommandType, myWaitStatus.Command), SystemFonts.DefaultFont, Brushes.Red, 0, width * WangDefine.CELL_SIZE / 2);
        }

        private void DoWaitingStatusField(Graphics g, int width)
        {
            DoWaitingStatus(g, width);
        }

        private Town GetTown(int x, int y, int width)
        {
            // For example, (1, 1) is cell 11 on the 10-wide map and cell 9 on the 8-wide field
            // map. Towns on the other map are ignored.
            return WangUserMemory.Towns.Find(town => town.IsField == (width == WangDefine.MAP_WIDTH_FIELD) && town.Cell == y * width + x);
        }
        #endregion
    }
}
