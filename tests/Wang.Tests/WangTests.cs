/*
 * Runs the logic and the form against GameServer on a free loopback port. Most tests start the
 * server first, but one starts it only after a request has failed. Message-box texts are collected
 * for the assertions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using GameLogic;
using GameLogic.Wang;
using Tools.Config;
using Xunit;

public class WangTests
{
    private string myUrl;
    private WangLogic myLogic;
    private List<string> myMessages = new List<string>();

    public WangTests()
    {
        // Port 0 lets the system pick a free port. The listener is stopped so the server can take
        // that port.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        myUrl = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
        free.Stop();
        myLogic = new WangLogic(new ConfigGameWang { Url = myUrl });
        myLogic.StatusControl = new Label();
        myLogic.OnShowMessageBox += text => myMessages.Add(text);
    }

    [Fact]
    public void FormLoadsTheKingdomAndSavesTheSettingsOnClosing()
    {
        new GameServer(myUrl);
        WangForm form = new WangForm(myLogic);
        form.Show();
        Assert.Contains("1,11,False,Hanseong,500,300,1000,1", form.Controls.OfType<ListBox>().Single().Items.Cast<object>());
        myLogic.ConfigGameWang.TownId = 2;
        form.Close();
        // Closing is expected to have written the selected town and the URL to the settings file.
        Assert.Equal(2, ConfigWangManager.Load().TownId);
        Assert.Equal(myUrl, ConfigWangManager.Load().Url);
    }

    [Fact]
    public void TownsAreFoundOnTheirOwnMap()
    {
        new GameServer(myUrl);
        myLogic.Refresh();
        // Map (1, 1) is cell 11 and field (1, 1) is cell 9. Map (9, 0) is also cell 9, but no map
        // town is there.
        Assert.Equal("Hanseong", myLogic.GetTownFromMap(1, 1).Name);
        Assert.Equal("Jeju", myLogic.GetTownFromFieldMap(1, 1).Name);
        Assert.Null(myLogic.GetTownFromMap(9, 0));
    }

    [Fact]
    public void RepliesRaiseTheirEventsAndErrorsShowAsMessages()
    {
        new GameServer(myUrl);
        object[] towns = null;
        myLogic.OnShowUserInfo_4_2 += list => towns = list;
        myLogic.ConfigGameWang.User = "nobody";
        myLogic.Refresh();
        Assert.Equal(3, towns.Length);
        // The unknown user's 3,1 request fails with just its error text, while the town list still
        // arrives.
        Assert.Equal(new[] { "No name nobody" }, myMessages);
    }

    [Fact]
    public void WaitingLastsUntilTheFailedRequestIsSentAgain()
    {
        List<bool> enabled = new List<bool>();
        myLogic.OnEnableGroupControlButton += enable => enabled.Add(enable);
        // No server is running yet, so the request fails: buttons are disabled once, one message
        // is shown, and the waiting text stays drawn.
        myLogic.ItemToolButtonClick0();
        Assert.Equal(new[] { false }, enabled);
        Assert.Single(myMessages);
        Assert.True(DrawsWaiting());
        new GameServer(myUrl);
        myLogic.Refresh();
        Assert.Equal(new[] { false, true }, enabled);
        Assert.False(DrawsWaiting());
        // The retried request added 100 resource to the first town: 500 becomes 600.
        Assert.Equal(600, myLogic.GetTownFromMap(1, 1).Resource);
    }

    private bool DrawsWaiting()
    {
        Bitmap map = new Bitmap(240, 240), field = new Bitmap(192, 110);
        myLogic.DoWaitingStatus(Graphics.FromImage(map));
        myLogic.DoWaitingStatusField(Graphics.FromImage(field));
        // True only if both bitmaps got a drawn pixel. The field bitmap is 110 high, so text drawn
        // at 96 lands inside it.
        return new[] { map, field }.All(b => Enumerable.Range(0, b.Width * b.Height).Any(i => b.GetPixel(i % b.Width, i / b.Width).A != 0));
    }

    [Fact]
    public void ActionsChangeTheKingdomWhenTheRulesAllow()
    {
        new GameServer(myUrl);
        myLogic.Refresh();
        object[] cost = null;
        myLogic.OnShowUserInfo_4_11 += list => cost = list;
        myLogic.ItemToolButtonClick2();
        myLogic.LevelupButtonClick1(myLogic.GetTownFromMap(1, 1));
        Town town = myLogic.GetTownFromMap(1, 1);
        // Money goes from 1000 to 1100, then a level up with castle 19 at level 1 costs 19 × 1 ×
        // 10 = 190, leaving 910 at level 2.
        Assert.Equal(new[] { 2, 910 }, new[] { town.Level, town.Money });
        myLogic.LevelupButtonClick(town, true);
        // The cost query with castle 39 at level 2 gives 39 × 2 × 10 = 780 without paying.
        Assert.Equal("780", cost[0]);
        Town poor = myLogic.GetTownFromMap(4, 3);
        myLogic.LevelupButtonClick2(poor);
        Assert.Equal(new[] { "Not enough money in Gaeseong" }, myMessages);
        // An error reply runs no handler, so the town object is not replaced.
        Assert.Same(poor, myLogic.GetTownFromMap(4, 3));
        myLogic.HeroList1(1);
        Assert.True(myLogic.HeroResourceCollect(myLogic.WangUserMemory.Heroes.ToArray(), 1));
        Assert.Equal(new[] { 2, 910, 400 }, new[] { myLogic.GetTownFromMap(1, 1).Level, myLogic.GetTownFromMap(1, 1).Money, myLogic.GetTownFromMap(1, 1).Militory });
        myLogic.HeroList1(2);
        Assert.False(myLogic.HeroResourceCollect(myLogic.WangUserMemory.Heroes.ToArray(), 1));
        // Town 2's heroes are not in Hanseong, so nothing is sent.
        Assert.Equal("Gangam not in Hanseong", myMessages[1]);
    }

    [Fact]
    public void ChecksReadTheUserMemory()
    {
        new GameServer(myUrl);
        myLogic.Refresh();
        myLogic.HeroList1(2);
        Assert.True(myLogic.CheckSlot(5));
        Assert.False(myLogic.CheckExtraSlot(0));
        Assert.False(myLogic.CheckArea(1, 1));
        bool isOnMap = false;
        Assert.True(myLogic.CheckArea(5, 5, ref isOnMap));
        Assert.True(isOnMap);
        // Column MAP_WIDTH lies off the map, so the flag turns false.
        Assert.False(myLogic.CheckArea(WangDefine.MAP_WIDTH, 0, ref isOnMap));
        Assert.False(isOnMap);
    }

    [Fact]
    public void ResourcesUpdateFromMemoryAndByName()
    {
        new GameServer(myUrl);
        myLogic.Refresh();
        myLogic.UpdateUserResource(0);
        // The totals cover all three towns: resource 500 + 200 + 100 = 800, money 1000 + 50 + 100
        // = 1150.
        Assert.Equal("Resource 800 Militory 500 Money 1150", myLogic.StatusControl.Text);
        myLogic.UpdateTownResource(2);
        Assert.Equal("Resource 200 Militory 100 Money 50", myLogic.StatusControl.Text);
        object[] found = null;
        myLogic.OnShowUserInfo_3_4 += list => found = list;
        myLogic.UpdateTownResource("Jeju");
        Assert.Equal("3,9,True,Jeju,100,100,100,1", found[0]);
        myLogic.UpdateTownResource("Nowhere");
        Assert.Equal(new[] { "No name Nowhere" }, myMessages);
    }
}
