/*
 * Starts the kingdom window with a logic object built from the saved or default settings.
 */
using System;
using System.Windows.Forms;
using Tools.Config;

namespace GameLogic
{
    /// <summary>
    /// 프로그램 시작
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new WangForm(new WangLogic(ConfigWangManager.Load())));
        }
    }
}
