/*
 * Holds the towns and heroes taken from server replies. Both lists are exposed as they are, so
 * callers change them in place.
 */
using System.Collections.Generic;
using GameLogic.Wang;
using Tools.Config;

namespace GameLogic
{
    /// <summary>
    /// 왕국 사용자 메모리 (서버 응답으로 채움)
    /// </summary>
    public class WangUserMemory
    {
        private List<Town> myTowns = new List<Town>();
        public List<Town> Towns { get { return myTowns; } }
        private List<CfHero> myHeroes = new List<CfHero>();
        public List<CfHero> Heroes { get { return myHeroes; } }
    }
}
