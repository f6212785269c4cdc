/*
 * Shows the kingdom: a button row, a status line, the kingdom map and field map panels, and a list
 * that collects replies and selections. Clicking a map cell stores that town's Id as the selected
 * town in the settings, and the town buttons then act on it. Replies and waiting state come back
 * through the logic's events, which fill the list, show message boxes and disable buttons. Loading
 * the form refreshes the data, and closing it closes the logic.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GameLogic.Wang;
using static GameLogic.WangDefine;

namespace GameLogic
{
    /// <summary>
    /// 왕국 화면
    /// </summary>
    public class WangForm : Form
    {
        private WangLogic myLogic;
        private ListBox myList = new ListBox();
        private Label myStatus = new Label();
        private FlowLayoutPanel myButtons = new FlowLayoutPanel();
        private Panel myMap = new Panel();
        private Panel myField = new Panel();

        public WangForm(WangLogic logic)
        {
            myLogic = logic;
            Size = new Size(900, 600);
            myList.Dock = DockStyle.Fill;
            myStatus.Dock = DockStyle.Bottom;
            myButtons.Dock = DockStyle.Top;
            myButtons.AutoSize = true;
            myMap.Dock = myField.Dock = DockStyle.Left;
            // 240 pixels for the 10-cell map and 192 for the 8-cell field map.
            myMap.Width = MAP_WIDTH * CELL_SIZE;
            myField.Width = MAP_WIDTH_FIELD * CELL_SIZE;
            myMap.BorderStyle = myField.BorderStyle = BorderStyle.FixedSingle;
            // Docking runs in the reverse of this order. The status line and buttons take the
            // bottom and top edges first, then the map takes the left edge with the field map
            // beside it, and the list fills the rest.
            Controls.AddRange(new Control[] { myList, myField, myMap, myButtons, myStatus });

            myMap.Paint += (s, e) => { PaintTowns(e.Graphics, MAP_WIDTH); myLogic.DoWaitingStatus(e.Graphics); };
            myField.Paint += (s, e) => { PaintTowns(e.Graphics, MAP_WIDTH_FIELD); myLogic.DoWaitingStatusField(e.Graphics); };
            // Pixel coordinates become cell coordinates by integer division, e.g. a click at (30,
            // 50) gives cell (1, 2).
            myMap.MouseClick += (s, e) => ShowTown(myLogic.GetTownFromMap(e.X / CELL_SIZE, e.Y / CELL_SIZE));
            myField.MouseClick += (s, e) => ShowTown(myLogic.GetTownFromFieldMap(e.X / CELL_SIZE, e.Y / CELL_SIZE));

            AddButton("Item resource", delegate { myLogic.ItemToolButtonClick0(); });
            AddButton("Item militory", delegate { myLogic.ItemToolButtonClick1(); });
            AddButton("Item money", delegate { myLogic.ItemToolButtonClick2(); });
            AddTownButton("Level up 39", myLogic.LevelupButtonClick);
            AddTownButton("Level up 19", myLogic.LevelupButtonClick1);
            AddTownButton("Level up 20", myLogic.LevelupButtonClick2);
            AddTownButton("Heroes 1", town => myLogic.HeroList1(town.Id));
            AddTownButton("Heroes 2", town => myLogic.HeroList2(town.Id));
            AddTownButton("Heroes 3", town => myLogic.HeroList3(town.Id));
            AddTownButton("Heroes 5", town => myLogic.HeroList5(town.Id));
            AddButton("Refresh", delegate { myLogic.Refresh(); });

            myLogic.StatusControl = myStatus;
            myLogic.OnShowMessageBox += text => MessageBox.Show(this, text);
            myLogic.OnEnableGroupControlButton += EnableButtons;
            myLogic.OnEnableGroupButton += EnableButtons;
            myLogic.OnShowUserInfo_3_1 += ShowList;
            myLogic.OnShowUserInfo_4_2 += ShowList;
            myLogic.OnShowUserInfo_4_10 += ShowList;
            myLogic.OnShowUserInfo_HeroList += ShowList;
            myLogic.OnShowUserInfo_12_4 += ShowList;
            Load += delegate { myLogic.Refresh(); };
            FormClosing += delegate { myLogic.Close(); };
        }

        private void AddButton(string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            myButtons.Controls.Add(button);
        }

        /// <summary>
        /// 선택한 마을(설정의 TownId)에 대한 버튼
        /// </summary>
        private void AddTownButton(string text, Action<Town> action)
        {
            // The town is looked up when the button is clicked, not when it is made. If no loaded
            // town matches the selected Id, the click does nothing.
            AddButton(text, delegate
            {
                Town town = myLogic.WangUserMemory.Towns.Find(t => t.Id == myLogic.ConfigGameWang.TownId);
                if (town != null)
                    action(town);
            });
        }

        private void ShowList(object[] list)
        {
            // Items are only appended, so the list grows with every reply and selection.
            myList.Items.AddRange(list);
        }

        private void ShowTown(Town town)
        {
            if (town == null)
            {
                myList.Items.Add("Empty cell");
                return;
            }
            myLogic.ConfigGameWang.TownId = town.Id;
            myList.Items.Add("Selected " + town);
        }

        /// <summary>
        /// 대기 중에는 Refresh 말고 버튼을 막고 지도를 다시 그려 대기 상태를 보여줌
        /// </summary>
        private void EnableButtons(bool enable)
        {
            // The Refresh button is recognised by its text alone.
            foreach (Control button in myButtons.Controls)
                button.Enabled = enable || button.Text == "Refresh";
            myMap.Refresh();
            myField.Refresh();
        }

        private void PaintTowns(Graphics g, int width)
        {
            foreach (Town town in myLogic.WangUserMemory.Towns)
            {
                // Each panel draws only its own towns, telling them apart by whether width is the
                // field width. Cell 11 on the 10-wide map gives a 22-pixel square at (24, 24),
                // leaving a 2-pixel gap.
                if (town.IsField == (width == MAP_WIDTH_FIELD))
                    g.FillRectangle(Brushes.SaddleBrown, town.Cell % width * CELL_SIZE, town.Cell / width * CELL_SIZE, CELL_SIZE - 2, CELL_SIZE - 2);
            }
        }
    }
}
