/*
 * Stand-in for the game's server, which is not rebuilt here: it loads kingdom.txt (user, towns,
 * heroes) and computes each reply from that data and the request: first line
 * "type,command,returnValue", then one item a line; a failed rule answers -1 and its text.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using GameLogic.Wang;
using Tools.Config;

public class GameServer
{
    private HttpListener myListener = new HttpListener();
    private string myUser;
    private List<Town> myTowns = new List<Town>();
    private List<CfHero> myHeroes = new List<CfHero>();
    private List<string> myNotes = new List<string>();

    public GameServer(string url)
    {
        foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "kingdom.txt")))
        {
            string rest = line.Substring(line.IndexOf(',') + 1);
            if (line.StartsWith("user,"))
                myUser = rest;
            else if (line.StartsWith("town,"))
                myTowns.Add(Town.Parse(rest));
            else
                myHeroes.Add(CfHero.Parse(rest));
        }
        myListener.Prefixes.Add(url);
        myListener.Start();
        new Thread(Run) { IsBackground = true }.Start();
    }

    static void Main(string[] args)
    {
        new GameServer(args[0]);
        Thread.Sleep(Timeout.Infinite);
    }

    private void Run()
    {
        while (true)
        {
            HttpListenerContext context = myListener.GetContext();
            NameValueCollection query = context.Request.QueryString;
            string code = query["type"] + "," + query["command"];
            code = code == "6,2" ? "6,4" : code == "26,2" ? "7,2" : code == "100,2" ? "13,2" : code;
            string reply;
            try
            {
                reply = code + ",0\n" + Answer(query);
            }
            catch (Exception e)
            {
                reply = code + ",-1\n" + e.Message;
            }
            byte[] body = Encoding.UTF8.GetBytes(reply);
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    private string Answer(NameValueCollection query)
    {
        Town town = myTowns.Find(t => t.Id.ToString() == query["town"]);
        if (query["town"] != null && town == null)
            throw new Exception("No town " + query["town"]);
        if (query["type"] == "5")
            return string.Join("\n", myHeroes.FindAll(h => h.Town == town.Id && h.Kind.ToString() == query["command"]));
        switch (query["type"] + "_" + query["command"])
        {
            case "3_1":
            case "3_4":
                if (query["kind"] != "0" && query["name"] == myUser)
                    return string.Join(",", myUser, myTowns.Sum(t => t.Resource), myTowns.Sum(t => t.Militory), myTowns.Sum(t => t.Money));
                Town named = myTowns.Find(t => query["kind"] == "0" && t.Name == query["name"]);
                return (named ?? throw new Exception("No name " + query["name"])).ToString();
            case "4_2":
                return string.Join("\n", myTowns);
            case "4_6":
                return town.ToString();
            case "4_10":
            case "4_11":
                int cost = int.Parse(query["castle"]) * town.Level * 10;
                if (query["command"] == "11")
                    return cost.ToString();
                Pay(town, cost);
                town.Level++;
                return town.ToString();
            case "6_2":
                Add(town, int.Parse(query["resource"]), 100 * query["heroes"].Split(',').Length * int.Parse(query["count"]));
                return town.ToString();
            case "8_6":
                int troops = int.Parse(query["value"]) * int.Parse(query["count"]);
                Pay(town, troops);
                town.Militory += troops;
                return town.ToString();
            case "12_4":
                Add(myTowns[0], int.Parse(query["castle"]), 100);
                return myTowns[0].ToString();
            case "26_2":
                return myHeroes[int.Parse(query["index"])].ToString();
            case "100_2":
                myNotes.Add(query["index"] + ": " + query["description"]);
                return string.Join("\n", myNotes);
        }
        throw new Exception("Unknown request");
    }

    private static void Pay(Town town, int money)
    {
        if (town.Money < money)
            throw new Exception("Not enough money in " + town.Name);
        town.Money -= money;
    }

    // castleType 0: resource, 1: militory, 2: money
    private static void Add(Town town, int castleType, int amount)
    {
        if (castleType == 0)
            town.Resource += amount;
        else if (castleType == 1)
            town.Militory += amount;
        else
            town.Money += amount;
    }
}
