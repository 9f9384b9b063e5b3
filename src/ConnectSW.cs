/*
 * Finds or starts a SolidWorks instance and keeps one shared COM handle to it in static fields, so
 * all callers of iSwApp get the same object. The iSwApp getter chooses a path by how many SLDWORKS
 * processes are running. With none, a dialog lists the installed versions to launch. With one, the
 * code attaches directly through GetActiveSldWorks. With several, a dialog lists the running
 * windows to attach to. The dialog passes its result back through the iSwApp setter, and the
 * version and language properties read from that handle once and cache the result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using SolidWorks.Interop.sldworks;

namespace BelvaVik
{
    /// <summary>
    /// 功能:solidworks连接
    /// </summary>
    public class ConnectSW
    {
        /// <summary>
        /// Shared by the getter, the setter and GetActiveSldWorks; it stays set until a failed
        /// Visible check clears it or the setter replaces it.
        /// </summary>
        static SldWorks iswapp = null;
        /// <summary>
        /// -1 means not read yet; iSWVersion fills it on first use and never refreshes it.
        /// </summary>
        static int iswversion = -1;
        static int iswlanguagename = -1;   //-1:未初始化，1-简体中文，2-英语，3-繁体中文

        /// <summary>
        /// 公开solidworks连接属性
        /// </summary>
        static public SldWorks iSwApp
        {
            get
            {
                // Process discovery runs only while no handle is cached; once one is held, later
                // calls go straight to the visibility check.
                if (iswapp == null)
                {
                    Process[] myProc = System.Diagnostics.Process.GetProcessesByName("SLDWORKS");  //第一步，获取sw进程数量；
                    if (myProc.Length == 0)
                    {
                        // No SolidWorks is running, so the user is offered the installed versions
                        // to launch; with none registered, no dialog appears and the code falls
                        // through.
                        List<SwVersionInfo> vers = GetSwVersionInfoByRegistry();
                        if (vers.Count != 0)
                        {
                            using (FrmConnectSw frm = new FrmConnectSw(vers, false))
                            {
                                // A cancelled or closed dialog returns null here instead of
                                // throwing, so callers must handle null as well as SWException.
                                if (frm.ShowDialog() != DialogResult.OK)
                                {
                                    return null;
                                }
                            }
                        }
                    }
                    else if (myProc.Length == 1)
                    {   //只有一个进程时直接连接
                        // i runs from 1 to 9, so attachment is tried at most nine times, with no
                        // delay between tries.
                        for (int i = 1; i < 10; i++)
                        {
                            GetActiveSldWorks();
                            if (iswapp != null)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {   //多个进程时由用户选择要对接的版本
                        // Only processes whose window title yields a ProgID are listed; if none
                        // qualify, no dialog opens and the registry fallback below takes over.
                        List<SwVersionInfo> vers = GetSwVersionInfoByProcess(myProc);
                        if (vers.Count != 0)
                        {
                            using (FrmConnectSw frm = new FrmConnectSw(vers, true))
                            {
                                if (frm.ShowDialog() != DialogResult.OK)
                                {
                                    return null;
                                }
                            }
                        }
                    }
                }
                // Reading Visible also probes the cached handle: if the COM call throws, the
                // handle is treated as dead and discarded.
                if (iswapp != null)
                {
                    try
                    {
                        if (!iswapp.Visible)
                        {
                            iswapp.Visible = true;
                        }
                    }
                    catch
                    {
                        iswapp = null;
                    }
                }
                // Reached after failed discovery or a failed probe; as a last attempt, the user is
                // offered an installed version to launch.
                if (iswapp == null)
                {
                    List<SwVersionInfo> vers = GetSwVersionInfoByRegistry();
                    if (vers.Count != 0)
                    {
                        using (FrmConnectSw frm = new FrmConnectSw(vers, false))
                        {
                            if (frm.ShowDialog() != DialogResult.OK)
                            {
                                return null;
                            }
                        }
                    }
                }
                // Reached when nothing could be attached or launched, including when no version is
                // registered at all.
                if (iswapp == null)
                {
                    throw new SWException("无法连接到Solidworks,请检查!");
                }
                return iswapp;
            }
            set    //向该属性传递一个SldWorks值iswapp
            {
                // The form handlers assign through here, which is how the dialog's choice reaches
                // the getter; a non-null handle is made visible at once.
                iswapp = value;
                if (iswapp != null)
                {
                    iswapp.Visible = true;
                }
            }
        }

        /// <summary>
        /// 获取SiwWorks
        /// </summary>
        static public bool GetActiveSldWorks()
        {
            //先使用最基础的方法链接程序
            try
            {
                // The version-independent ProgIDs are tried first, then versioned ones from 18 to
                // 29, stopping at the first that answers. Each failed lookup throws and is
                // swallowed, so a total failure leaves the field unchanged.
                iswapp = (SldWorks)Marshal.GetActiveObject("SldWorks.Application");
            }
            catch { }
            if (iswapp == null)
            {
                try
                {
                    iswapp = (SldWorks)Marshal.GetActiveObject("SldWorks.SldWorks");
                }
                catch{}
                if (iswapp == null)
                {
                    try
                    {
                        for (int i = 18; i < 30; i++)
                        {
                            if (iswapp != null)
                            {
                                break;
                            }
                            try
                            {
                                iswapp = (SldWorks)Marshal.GetActiveObject("SldWorks.Application." + i);
                                if (iswapp != null) break;
                            }
                            catch { }
                        }
                    }
                    catch { }
                }
            }
            // The result mirrors the field, which is why the getter tests the field directly after
            // calling this.
            if (iswapp == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 从注册列表中获取SolidWorks版本号
        /// </summary>
        /// <returns></returns>
        static private List<SwVersionInfo> GetSwVersionInfoByRegistry()
        {
            List<SwVersionInfo> versionInfo = new List<SwVersionInfo>();   //不知道SLDWORKS进程,或者从注册表查询装了哪些版本
            // Suffixes 19 to 32 map to years 2011 to 2024 by adding 1992, e.g. 26 gives
            // "SolidWorks 2018". Only ProgIDs registered on this machine are listed.
            for (int i = 19; i < 33; i++)
            {
                string name = "SolidWorks " + (i + 1992).ToString();
                string progId = "SldWorks.Application." + i.ToString();

                //反射判断注册表中是否有这个版本
                if (Type.GetTypeFromProgID(progId) != null)
                {
                    // The display name is the built year label; no window handle is passed, so
                    // HWnd stays IntPtr.Zero for registry entries.
                    versionInfo.Add(new SwVersionInfo(name, progId));
                }
            }
            return versionInfo;
        }

        /// <summary>
        /// 从进程信息中获取sw版本信息
        /// </summary>
        /// <returns></returns>
        static private List<SwVersionInfo> GetSwVersionInfoByProcess(Process[] processArr)
        {
            List<SwVersionInfo> versionInfo = new List<SwVersionInfo>();
            foreach (Process pr in processArr)
            {
                string name = pr.MainWindowTitle;
                // Processes without a main window have an empty title and are skipped, because
                // there is nothing to parse or bring forward.
                if (name.Length != 0)
                {
                    string progId = GetProgID(name);
                    if (progId != null)
                    {
                        // The raw window title becomes the list label, and the handle lets the
                        // form bring that window forward when it is selected.
                        versionInfo.Add(new SwVersionInfo(name, progId, pr.MainWindowHandle));
                    }
                }
            }
            return versionInfo;
        }
        /// <summary>
        /// 解析进程名称取与ProgID的转换成ProgID
        /// </summary>
        /// <param name="swWindowTitle"></param>
        /// <returns></returns>
        static private string GetProgID(string swWindowTitle)
        {
            //解析进程名称取与ProgID的规则是 XXXX 数字 XXXX 数字 XXXX的规则，取中间数字 减 1992,
            //为防止解析失败，在这些规则前进行筛选
            Regex regex = new Regex(@" \d+ ");
            // The pattern needs a space on each side, so a number at the very start or end of the
            // title is not found, and the first match wins; e.g. "SOLIDWORKS Premium 2018 SP5.0"
            // matches " 2018 ", giving "SldWorks.Application.26".
            Match match = regex.Match(swWindowTitle);
            int year;
            if (!match.Success || !int.TryParse(match.Value.Trim(), out year))
            {
                return null;
            }
            // Accepted years are 2010 to 2024, giving suffixes 18 to 32; any other number yields
            // null and the process is left out of the list.
            if (year >= 2010 && year < 2025)
            {
                return "SldWorks.Application." + (year - 1992).ToString();
            }
            return null;
        }

        /// <summary>
        /// 取出sw版本号
        /// </summary>
        static int iSWVersion
        {
            get
            {
                // RevisionNumber is cut at the first dot, e.g. "26.1.0" gives 26; a string with no
                // dot makes IndexOf return -1 and Remove throw.
                if (iswversion == -1)
                {
                    string IVersionStr = iSwApp.RevisionNumber();
                    iswversion = Convert.ToInt16(IVersionStr.Remove(IVersionStr.IndexOf('.')));
                }
                return iswversion;
            }
        }      

        /// <summary>
        /// 取出sw语言
        /// </summary>
        static int iSWLanguage
        {
            get
            {
                // Evaluated once, so later calls return the cached code even if the application's
                // language changes.
                if (iswlanguagename == -1)
                {
                    //首先判断solidworks软件的语言 2:英语 1:简体中文 3:繁体中文
                    string currpl = iSwApp.GetCurrentLanguage();
                    bool ddw = iSwApp.GetUserPreferenceToggle(83);
                    bool ddw1 = iSwApp.GetUserPreferenceToggle(262);
                    // Whenever it is checked, either toggle being on forces code 2.
                    if (currpl == "english")
                    {
                        iswlanguagename = 2;
                    }
                    else if (currpl == "chinese")
                    {
                        // A language name of "chinese" maps to 3 unless a toggle is on.
                        iswlanguagename = 3;
                        if (ddw || ddw1)
                        {
                            iswlanguagename = 2;
                        }
                    }
                    else if (currpl == "chinese-simplified")
                    {
                        iswlanguagename = 1;
                        if (ddw || ddw1)
                        {
                            iswlanguagename = 2;
                        }
                    }
                    else
                    {
                        // Any other language name falls back to 1, or to 2 when a toggle is on.
                        if (ddw || ddw1)
                        {
                            iswlanguagename = 2;
                        }
                        else
                        {
                            iswlanguagename = 1;
                        }
                    }
                }
                return iswlanguagename;
            }
        }
    }

    /// <summary>
    /// 自定义异常
    /// </summary>
    public class SWException : Exception
    {
        /// <summary>
        /// Carries only a message; no inner exception is attached.
        /// </summary>
        public SWException(string message) : base(message)
        {
        }
    }
}
