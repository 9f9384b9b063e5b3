/*
 * Shows FrmConnectSw over two entries with unregistered ProgIDs and checks its private controls:
 * the tip, the listed names, and the SWException thrown when OK is clicked.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BelvaVik.Tests
{
    public class FrmConnectSwTests
    {
        /// <summary>
        /// Reads a private instance field by name; a misspelt name makes GetField return null and
        /// the call throw.
        /// </summary>
        static T Field<T>(FrmConnectSw frm, string name)
        {
            return (T)typeof(FrmConnectSw).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
        }

        /// <summary>
        /// The connection flag only changes the wording of the tip and of the failure message.
        /// </summary>
        [Theory]
        [InlineData(false, "请选择您要打开的SolidWorks版本", "打开SolidWorks失败")]
        [InlineData(true, "请选择您要对接的SolidWorks版本", "对接SolidWorks失败")]
        public void ListsVersionsAndFailsOnAnUnregisteredProgID(bool connection, string tip, string failure)
        {
            List<SwVersionInfo> vers = new List<SwVersionInfo>
            {
                new SwVersionInfo("SolidWorks 2018", "BelvaVik.Tests.Unregistered.26"),
                new SwVersionInfo("SolidWorks 2019", "BelvaVik.Tests.Unregistered.27"),
            };
            using (FrmConnectSw frm = new FrmConnectSw(vers, connection))
            {
                frm.Show();
                ListBox list = Field<ListBox>(frm, "lbSwVerSion");
                Button ok = Field<Button>(frm, "btnOK");
                Assert.Equal(tip, Field<Label>(frm, "lblTip").Text);
                Assert.Equal(new[] { "SolidWorks 2018", "SolidWorks 2019" },
                    new[] { list.GetItemText(list.Items[0]), list.GetItemText(list.Items[1]) });

                SWException ex = Assert.Throws<SWException>(() => ok.PerformClick());
                Assert.Equal(failure, ex.Message);
                // After the failure the list and the OK button are expected to be enabled again,
                // so another version can be picked.
                Assert.True(list.Enabled);
                Assert.True(ok.Enabled);
            }
        }
    }
}
