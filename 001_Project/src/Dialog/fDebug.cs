/*
 * Shows a small form with two labels that a 500 ms timer refreshes from Pub.Step and the first
 * eight inputs of Pub.dio. The timer is disposed when the form closes.
 */
using System;
using System.Windows.Forms;

namespace Project.Dialog
{
    /// <summary>
    /// Shows the current step and the eight board inputs, refreshed every 500 ms.
    /// </summary>
    public class fDebug : Form
    {
        private Label lbStep;
        private Label lbInput;
        private Timer tmRefresh;

        public fDebug()
        {
            lbStep = new Label() { Dock = DockStyle.Top, Height = 30 };
            lbInput = new Label() { Dock = DockStyle.Top, Height = 30 };
            Controls.Add(lbInput);
            // Top-docked controls added later are laid out first, so lbStep ends up above lbInput.
            Controls.Add(lbStep);
            Text = "Debug";
            Size = new System.Drawing.Size(320, 120);
            tmRefresh = new Timer() { Interval = 500 };
            tmRefresh.Tick += (s1, e1) => RefreshState();
            FormClosed += (s1, e1) => tmRefresh.Dispose();
            // Filling the labels once before Start avoids a blank first half second.
            RefreshState();
            tmRefresh.Start();
        }

        private void RefreshState()
        {
            lbStep.Text = "STEP : " + Pub.Step.ToString();
            string di = string.Empty;
            // Input 0 is the leftmost digit, so "10000000" means only input 0 is on.
            for (int i = 0; i < 8; i++) di += Pub.dio.INPUT(i, false) ? "1" : "0";
            lbInput.Text = "DI : " + di;
        }
    }
}
