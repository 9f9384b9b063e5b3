// Stand-in for SolidWorks' interop assembly SolidWorks.Interop.sldworks: only the members that
// BelvaVik calls. SolidWorks is not rebuilt here; on Windows the real interop assembly takes its
// place, and SldWorksClass stands for a running instance.
using System.Collections.Generic;

namespace SolidWorks.Interop.sldworks
{
    public interface SldWorks
    {
        bool Visible { get; set; }

        string RevisionNumber();

        string GetCurrentLanguage();

        bool GetUserPreferenceToggle(int UserPreferenceValue);
    }

    public class SldWorksClass : SldWorks
    {
        readonly string revisionNumber;
        readonly string language;
        readonly HashSet<int> togglesOn;

        public SldWorksClass(string revisionNumber, string language, params int[] togglesOn)
        {
            this.revisionNumber = revisionNumber;
            this.language = language;
            this.togglesOn = new HashSet<int>(togglesOn);
        }

        public bool Visible { get; set; }

        public string RevisionNumber()
        {
            return revisionNumber;
        }

        public string GetCurrentLanguage()
        {
            return language;
        }

        public bool GetUserPreferenceToggle(int UserPreferenceValue)
        {
            return togglesOn.Contains(UserPreferenceValue);
        }
    }
}
