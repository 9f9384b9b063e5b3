/*
 * Checks ConnectSW through its static iSwApp property and its private GetProgID method, which is
 * reached by reflection because it isn't public.
 */
using System.Reflection;
using SolidWorks.Interop.sldworks;
using Xunit;

namespace BelvaVik.Tests
{
    public class ConnectSWTests
    {
        [Fact]
        public void KeepsShowsAndDropsTheConnection()
        {
            SldWorksClass sw = new SldWorksClass("26.1.0", "english");
            ConnectSW.iSwApp = sw;
            Assert.True(sw.Visible);

            // After the instance is hidden, reading iSwApp must give the same object back and make
            // it visible again.
            sw.Visible = false;
            Assert.Same(sw, ConnectSW.iSwApp);
            Assert.True(sw.Visible);
            Assert.True(ConnectSW.GetActiveSldWorks());

            ConnectSW.iSwApp = null;
            Assert.False(ConnectSW.GetActiveSldWorks());
        }

        [Fact]
        public void GetProgIDTakesTheYearBetweenSpaces()
        {
            MethodInfo getProgID = typeof(ConnectSW).GetMethod("GetProgID", BindingFlags.NonPublic | BindingFlags.Static);
            // The year is taken from between spaces: 2018 is expected to give suffix 26, while
            // 2025, 2009 and a title without a year give null.
            Assert.Equal("SldWorks.Application.26", getProgID.Invoke(null, new object[] { "SOLIDWORKS Premium 2018 x64 Edition - [零件1]" }));
            Assert.Null(getProgID.Invoke(null, new object[] { "SOLIDWORKS Premium 2025 x64 Edition" }));
            Assert.Null(getProgID.Invoke(null, new object[] { "SOLIDWORKS Premium 2009 x64 Edition" }));
            Assert.Null(getProgID.Invoke(null, new object[] { "SOLIDWORKS Premium" }));
        }
    }
}
