/*
 * Modal dialog that lets the user pick one SolidWorks entry from a list and then launches it or
 * attaches to it, depending on the flag given to the constructor. On success it hands the COM
 * object to ConnectSW through the iSwApp setter and sets DialogResult to OK, which closes the
 * dialog and lets the getter continue.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SolidWorks.Interop.sldworks;

namespace BelvaVik
{
    internal partial class FrmConnectSw : Form
    {

        [DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("USER32.DLL")]
        public static extern bool ShowWindow(IntPtr hWnd, Int16 State);

        /// <summary>
        /// When connection is true, the constructor wires the attach handlers, which use
        /// GetActiveObject and bring the selected window forward; when false, it wires the launch
        /// handlers, which create a new instance from the ProgID.
        /// </summary>
        internal FrmConnectSw(List<SwVersionInfo> swVersionInfo, bool connection)
        {
            InitializeComponent();

            // Binding is by property name: the list shows DisPalyName and SelectedValue returns
            // ProgID, so these strings must match SwVersionInfo's property names exactly.
            this.lbSwVerSion.DataSource = swVersionInfo;
            this.lbSwVerSion.DisplayMember = "DisPalyName";
            this.lbSwVerSion.ValueMember = "ProgID";

            if (connection)
            {
                this.lblTip.Text = "请选择您要对接的SolidWorks版本";
                this.btnOK.Click += BtnOK_Click1;
                this.lbSwVerSion.MouseDoubleClick += LbSwVerSion_MouseDoubleClick1;
                this.lbSwVerSion.SelectedValueChanged += LbSwVerSion_SelectedValueChanged;
            }
            else
            {
                this.lblTip.Text = "请选择您要打开的SolidWorks版本";
                this.btnOK.Click += new EventHandler(this.BtnOK_Click);
                this.lbSwVerSion.MouseDoubleClick += LbSwVerSion_MouseDoubleClick;
            }

        }

        private void LbSwVerSion_SelectedValueChanged(object sender, EventArgs e)
        {
            // Any failure from the cast or the native calls is swallowed, so changing the
            // selection never raises an error.
            try
            {
                SwVersionInfo si = (SwVersionInfo)this.lbSwVerSion.SelectedItem;
                ShowWindow(si.HWnd, 4);
                SetForegroundWindow(si.HWnd);
            }
            catch
            {
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The controls are locked while the COM call runs and unlocked again in finally,
                // whether the call succeeds or throws.
                this.btnOK.Enabled = false;
                this.lbSwVerSion.Enabled = false;

                // Launch path: starts a new instance for the ProgID; a null selection or an
                // unregistered ProgID throws and surfaces as SWException.
                ConnectSW.iSwApp = (SldWorks)Activator.CreateInstance(Type.GetTypeFromProgID(lbSwVerSion.SelectedValue.ToString()));
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception)
            {
                throw new SWException("打开SolidWorks失败");
            }
            finally
            {
                this.btnOK.Enabled = true;
                this.lbSwVerSion.Enabled = true;
            }            
        }

        private void BtnOK_Click1(object sender, EventArgs e)
        {
            try
            {
                this.btnOK.Enabled = false;
                this.lbSwVerSion.Enabled = false;

                // Attach path: the lookup uses only the ProgID, so two running instances of the
                // same version cannot be told apart by the selected window.
                ConnectSW.iSwApp = (SldWorks)Marshal.GetActiveObject(lbSwVerSion.SelectedValue.ToString());
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception)
            {
                throw new SWException("对接SolidWorks失败");
            }
            finally
            {
                this.btnOK.Enabled = true;
                this.lbSwVerSion.Enabled = true;
            }
        }

        private void LbSwVerSion_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click reuses the button logic; the null arguments are never read.
            BtnOK_Click(null, null);
        }
        private void LbSwVerSion_MouseDoubleClick1(object sender, MouseEventArgs e)
        {
            BtnOK_Click1(null, null);
        }
    }
}
