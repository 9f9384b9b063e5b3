/*
 * One entry in the version list, holding a label, the ProgID used to create or find the COM object
 * and, for running processes, the main window handle.
 */
using System;

namespace BelvaVik
{
    internal class SwVersionInfo
    {

        internal SwVersionInfo(string name, string progID)
        {
            this.DisPalyName = name;
            this.ProgID = progID;
        }

        internal SwVersionInfo(string name, string progID,IntPtr hWnd)
        {
            this.DisPalyName = name;
            this.ProgID = progID;
            this.HWnd = hWnd;
        }

        public string DisPalyName { get ; set; }

        public string ProgID { get; set; }

        public IntPtr HWnd { get; set; }
    }
}
