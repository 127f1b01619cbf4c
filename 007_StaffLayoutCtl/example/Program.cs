using System;
using System.Drawing;
using System.Windows.Forms;
using StaffLayoutCtl;

namespace StaffLayoutExample
{
    static class Program
    {
        /// <summary>
        /// Shows a grid with DeveloperMode off and three items: click one to select it, drag it to
        /// move it to another cell.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            var layout = new grid { Dock = DockStyle.Fill, DeveloperMode = false };
            layout.Items.Add(new grid.CItem(1, 1, 2, 2, "Kim"));
            layout.Items.Add(new grid.CItem(4, 6, 1, 3, "Lee"));
            layout.Items.Add(new grid.CItem(8, 2, 3, 1, "Park"));
            var form = new Form { Text = "StaffLayoutCtl example", ClientSize = new Size(800, 900) };
            form.Controls.Add(layout);
            Application.Run(form);
        }
    }
}
